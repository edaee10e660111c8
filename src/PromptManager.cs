/*
 * Plays a list of Prompts one after another through a Prompter. Start loads each prompt's text
 * from CSVReader unless SkipCSV is set. Update waits StartDelayTime before playing the first
 * prompt, and the Prompter calls Next when each prompt's reading time ends. Once Next steps past
 * the last prompt, it opens Options or ends the task.
 */
using System.Collections.Generic;
using UnityEngine;

public class PromptManager : MonoBehaviour
{
    private bool IsResponse;
    private float Timer;
    private bool StopTimer;
    float StartDelayTime = 0.5f;
    public List<Prompt> Prompts;
    public Prompter Prompter;
    public int CurrentPrompt;
    public GameObject Options;
    public bool SkipCSV;
    // Start is called before the first frame update
    void Start()
    {
        if (!SkipCSV)
        {
            
            foreach (var prompt in Prompts)
            {
                prompt.Text = CSVReader.Instance.Messages[prompt.MessagesIndex].Contents;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!StopTimer)
        {
            Timer += Time.deltaTime;
        }
        // This runs once, because StopTimer then stays set; later prompts come only from Next.
        if (Timer > StartDelayTime)
        {
            Prompter.PlayPrompt(Prompts[CurrentPrompt]);
            Timer = 0;
            StopTimer = true;
        }
    }

    public void Next()
    {
        CurrentPrompt += 1;
        // Indexing past the end throws, and that exception is what starts the choice step.
        try
        {
            Prompter.PlayPrompt(Prompts[CurrentPrompt]);
        }
        catch
        {
            BeginChoiceTime();
        }
    }

    void BeginChoiceTime()
    {
        if (Options != null)
        {
            Options.SetActive(true);
        }
        else if (GetComponent<ConfrontationMessenger>() == null)
        {
            FindObjectOfType<SceneTransitioner>().SucceedTask();
        }
        else
        {
            FindObjectOfType<SceneTransitioner>().FailTask();
        }
    }

    public void ClearPrompt()
    {
        Prompter.RemovePrompt();
        gameObject.SetActive(false);
    }
}
[System.Serializable]
public class Prompt
{
    /// <summary>
    /// Index into CSVReader.Instance.Messages, used by PromptManager.Start.
    /// </summary>
    public int MessagesIndex;
    public string Text;
    /// <summary>
    /// Seconds the Prompter shows this prompt before calling Next.
    /// </summary>
    public float ReadingTime = 2f;
    public string SoundEffect;
    public Vector3 TextBoxSize = new Vector3(1, 1, 1);
}
