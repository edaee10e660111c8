using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DialogueTests : GameTest
{
    TextMesh promptText;
    GameObject options;

    PromptManager LayPrompts(bool withOptions = true, bool confrontation = false)
    {
        Make("Messages").Lay<CSVReader>();
        LayAudio("response1");
        Make("Transitioner").Lay<SceneTransitioner>();
        var prompter = Make("Prompter");
        promptText = Make("Text", prompter).Lay<TextMesh>();
        Make("Box", prompter).Lay<SpriteRenderer>();
        options = withOptions ? Make("Options", active: false) : null;
        if (confrontation) Make("Confrontation").Lay<ConfrontationManager>(new { Confrontation = Confrontation.three });
        var manager = Make("Prompts").Lay<PromptManager>(new
        {
            Prompts = new List<Prompt> { new Prompt { MessagesIndex = 5, ReadingTime = 1 }, new Prompt { MessagesIndex = 7, ReadingTime = 1 } },
            Prompter = prompter.Lay<Prompter>(),
            Options = options
        });
        if (confrontation) manager.gameObject.Lay<ConfrontationMessenger>();
        return manager;
    }

    [Fact]
    public void PromptsPlayInOrderThenOptionsOpen()
    {
        LayPrompts();

        Run(0.4f);
        Assert.Equal("", promptText.text);
        Run(0.2f);
        Assert.Equal("I'm fine, really. (lie)", promptText.text);
        Run(1);
        Assert.Equal("You said \"five more minutes\" an hour ago.", promptText.text);
        Assert.False(options.activeSelf);
        Run(1);
        Assert.True(options.activeSelf);
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public void PromptsWithoutOptionsEndTheTask(bool confrontation, int loaded)
    {
        LayPrompts(false, confrontation);

        Run(2.6f);

        Assert.Equal(new[] { loaded }, Loaded);
    }

    OptionClickable LayOption(float y, int optionIndex, GameObject nextUp = null, GameObject scribble = null)
    {
        var root = Make("Option", y: y);
        root.Lay<Collider2D>();
        var cover = Make("Cover", root);
        cover.Lay<TextMesh>();
        var text = Make("Text", root, active: false);
        text.Lay<TextMesh>();
        var option = root.Lay<Option>(new { IsLastOptions = scribble != null, LastScribble = scribble });
        return root.Lay<OptionClickable>(new
        {
            InnerThoughtCover = cover, InnerThoughtParticleAway = Make("Particles", root, active: false),
            ActualOption = text, InnerThoughtIndex = 8, OptionIndex = optionIndex, NextUp = nextUp, ClickFunction = (ClickFunction)option
        });
    }

    TextMesh speech;

    void LayOptionScene(int scene)
    {
        LoadScene(scene);
        LayCamera();
        LayAudio("option", "what are you", "no");
        Make("Messages").Lay<CSVReader>();
        Make("Choices").Lay<StoreChoices>();
        Make("Transitioner").Lay<SceneTransitioner>();
        Make("Options").Lay<OptionManager>();
        var bubble = Make("Speech", active: false);
        speech = Make("Text", bubble).Lay<TextMesh>();
        Make("Speaker").Lay<OptionSpeech>(new { Speech = bubble, TalkingTime = 1f });
    }

    [Fact]
    public void ChosenOptionIsStoredAndSpoken()
    {
        LayOptionScene(1);
        var next = Make("Next", active: false);
        var first = LayOption(0, 3, next);
        var second = LayOption(3, 4);
        UnityPlayer.RunFrame(FrameTime);
        Assert.Equal("Just one more page.", first.InnerThoughtCover.GetComponent<TextMesh>().text);

        MoveMouse(0, 0);
        Assert.Equal((true, "I really have to get this done."), (first.ActualOption.activeSelf, first.ActualOption.GetComponent<TextMesh>().text));
        Assert.Equal((true, false), (Sound("what are you").isPlaying, Sound("no").isPlaying));
        MoveMouse(5, 5);
        MoveMouse(0, 0);
        Assert.True(Sound("no").isPlaying);

        Press(true);
        Assert.Equal(new[] { "I really have to get this done." }, StoreChoices.Instance.ChosenOptions);
        Assert.Equal("I really have to get this done.", speech.text);
        Assert.True(first == null && second == null);
        Assert.False(next.activeSelf);
        Run(1.1f);
        Assert.True(next.activeSelf);
    }

    [Fact]
    public void TitleOptionSucceedsTheTask()
    {
        LayOptionScene(0);
        LayOption(0, 0);
        MoveMouse(0, 0);

        Press(true);

        Assert.Equal(new[] { 0, 1 }, Loaded);
        Assert.Equal(new[] { "Begin." }, StoreChoices.Instance.ChosenOptions);
    }

    [Fact]
    public void LastOptionsFadeTheScribbleThenWakeUp()
    {
        LayOptionScene(1);
        var instructions = Make("Instructions").Lay<TextMesh>();
        LayTimer(instructions);
        var holder = Make("Holder", x: 5);
        holder.Lay<Collider2D>();
        var scribble = Make("Scribble", holder);
        scribble.transform.localScale = new Vector3(6, 6, 6);
        var noise = scribble.Lay<AudioSource>();
        for (int i = 0; i < 3; i++) LayOption(2 * i, 2 + i, scribble: scribble);

        for (int i = 0; i < 3; i++)
        {
            Assert.Equal((6f - 2 * i, 1f / (1 << i), true), (scribble.transform.localScale.x, noise.volume, holder.activeSelf));
            MoveMouse(0, 2 * i);
            Press(true);
            Press(false);
            Run(1.1f);
        }
        Assert.Equal((0f, false), (noise.volume, holder.activeSelf));
        Assert.NotEqual("Wake up", instructions.text);
        Run(1);
        Assert.Equal("Wake up", instructions.text);
    }

    void LayConfrontation(Confrontation confrontation, int lineItem, params string[] choices)
    {
        Make("Choices").Lay<StoreChoices>();
        UnityPlayer.RunFrame(FrameTime);
        StoreChoices.Instance.ChosenOptions.AddRange(choices);
        LoadScene(1);
        Make("Confrontation").Lay<ConfrontationManager>(new { Confrontation = confrontation });
        var messenger = Make("Messenger");
        messenger.Lay<PromptManager>(new { SkipCSV = true, Prompts = new List<Prompt> { new Prompt(), new Prompt() } });
        messenger.Lay<ConfrontationMessenger>(new { LineItem = lineItem });
        UnityPlayer.RunFrame(FrameTime);
    }

    [Fact]
    public void ConfrontationRepeatsEarlierChoices()
    {
        LayConfrontation(Confrontation.one, 1, "Begin.", "No.");

        var manager = Object.FindObjectOfType<ConfrontationManager>();
        Assert.Equal(new[] { "Begin.", "No." }, manager.OnePrompts);
        Assert.All(Object.FindObjectOfType<PromptManager>().Prompts, prompt => Assert.Equal("No.", prompt.Text));
    }

    [Theory]
    [InlineData("No.", "I really have to get this done.", "Get away from me...")]
    [InlineData("I wish I could.", "I really have to get this done.", "Please, just leave me alone...")]
    [InlineData("Begin.", "I wish I could.", "I just need a break...")]
    public void SecondConfrontationAnswersTheFourthAndFifthChoices(string fourth, string fifth, string line)
    {
        LayConfrontation(Confrontation.two, 2, "Begin.", "a", "b", fourth, fifth, "Last.");

        Assert.Equal(new[] { "Last.", "I had a nightmare...", line }, Object.FindObjectOfType<ConfrontationManager>().TwoPrompts);
        Assert.Equal(line, Object.FindObjectOfType<PromptManager>().Prompts[0].Text);
    }

    [Theory]
    [InlineData("I'm fine, really. (lie)", "Liar.", true)]
    [InlineData("No.", "Work.", false)]
    public void LiarCheckCatchesALie(string choice, string instruction, bool malfunction)
    {
        Make("Choices").Lay<StoreChoices>(new { ChosenOptions = new List<string> { "Begin.", choice } });
        var instructions = Make("Instructions").Lay<TextMesh>(new { text = "Work." });
        LayTimer(instructions);
        var extra = Make("Malfunction", active: false);
        Make("Check").Lay<LiarCheck>(new { AdditionalMalfunction = extra });

        UnityPlayer.RunFrame(FrameTime);

        Assert.Equal((instruction, malfunction), (instructions.text, extra.activeSelf));
    }

    [Fact]
    public void ResponseFollowsThenTheTaskSucceeds()
    {
        var prompts = LayPrompts();
        var box = Make("Response", active: false);
        var response = Make("Responder").Lay<ResponseManager>(new { ResponseBox = box });
        Run(0.6f);

        response.Respond(0);
        Run(1.8f);
        Assert.Equal((false, false, false), (prompts.gameObject.activeSelf, promptText.gameObject.activeInHierarchy, box.activeSelf));
        Run(0.4f);
        Assert.True(box.activeSelf);
        Run(1.6f);
        Assert.Empty(Loaded);
        Run(0.4f);
        Assert.Equal(new[] { 1 }, Loaded);
    }
}
