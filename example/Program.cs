// The Unity player's part for a short run: it lays scene 0 and the wake-up scene as their scene files
// would, runs frames and moves the mouse. All that happens is computed by the scripts in src/.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

const float FrameTime = 1f / 60;
Camera camera = null;
TextMesh instructions = null;
WakeDragable sleeper = null;

GameObject Make(string name, GameObject parent = null, bool active = true)
{
    var gameObject = new GameObject(name);
    gameObject.transform.SetParent(parent?.transform);
    gameObject.SetActive(active);
    return gameObject;
}

void Run(float seconds)
{
    for (float time = 0; time < seconds; time += FrameTime) UnityPlayer.RunFrame(FrameTime);
}

void MoveMouse(Vector3 world)
{
    Input.mousePosition = camera.WorldToScreenPoint(world);
    Run(0.2f);
}

void Press(bool down)
{
    Input.SetMouseButton(0, down);
    Run(0.2f);
}

void LayCommon()
{
    camera = Make("Camera").Lay<Camera>();
    camera.transform.localPosition = new Vector3(0, 0, -10);
    var names = new[] { "option", "what are you", "no", "hoverStir", "stir" };
    Make("AudioManager").Lay<AudioManager>(new { AudioEntries = names.Select(name => new AudioEntry { Name = name }).ToList() });
    Make("SceneTransitioner").Lay<SceneTransitioner>();
}

void LayWakeUp()
{
    LayCommon();
    instructions = Make("Instructions").Lay<TextMesh>(new { text = "Tug yourself awake." });
    var timer = Make("FailTimer");
    timer.Lay<TextMesh>();
    timer.Lay<FailTimer>(new { Instructions = instructions, TimeLimit = 30f });
    var parent = Make("Sleeper");
    var body = parent.Lay<Rigidbody2D>();
    parent.Lay<Animator>();
    var sleepies = Make("Sleepies", parent);
    sleepies.Lay<AudioSource>();
    var figure = Make("Figure", parent);
    figure.Lay<Collider2D>();
    figure.Lay<SpriteRenderer>();
    sleeper = figure.Lay<WakeDragable>(new { ParentRigidbody = body, LeaveText = "Leave the room.", Sleepies = sleepies.transform, StirsUntilWoken = 3 });
    var door = Make("Door");
    door.transform.localPosition = new Vector3(6, 0, 0);
    door.Lay<Collider2D>(new { isTrigger = true, size = new Vector2(1, 4) });
    door.Lay<Leave>();
}

int sceneShown = 0;
SceneManager.sceneLoaded += (scene, mode) =>
{
    Console.WriteLine($"== scene {sceneShown} -> {scene.buildIndex}");
    sceneShown = scene.buildIndex;
    if (scene.buildIndex == 1) LayWakeUp();
};

// Scene 0: the title option.
LayCommon();
Make("CSVReader").Lay<CSVReader>();
Make("StoreChoices").Lay<StoreChoices>();
var title = Make("Title");
title.Lay<Collider2D>(new { size = new Vector2(1, 0.5f) });
var cover = Make("Cover", title);
var coverText = cover.Lay<TextMesh>();
var particles = Make("Particles", title, false);
particles.Lay<ParticleSystem>();
var option = Make("Option", title, false);
var optionText = option.Lay<TextMesh>();
title.Lay<OptionClickable>(new { InnerThoughtCover = cover, InnerThoughtParticleAway = particles, ActualOption = option, InnerThoughtIndex = 1, OptionIndex = 0 });
Run(0.2f);
Console.WriteLine($"The cover reads: {coverText.text}");
MoveMouse(title.transform.position);
Console.WriteLine($"Hovered, the option reads: {optionText.text}");
Press(true);
Console.WriteLine($"Stored choice: {StoreChoices.Instance.ChosenOptions.Last()}");
Press(false);

// Scene 1: tug the sleeper until it wakes, then drag it through the door.
Console.WriteLine($"Instructions: {instructions.text}");
for (int tug = 1; tug <= 5 && instructions.text != sleeper.LeaveText; tug++)
{
    MoveMouse(sleeper.transform.position);
    Press(true);
    MoveMouse(new Vector3(2, 1, 0));
    Press(false);
    Console.WriteLine($"Tug {tug}: instructions: {instructions.text}");
}
MoveMouse(sleeper.transform.position);
Press(true);
MoveMouse(new Vector3(9, 0, 0));
for (int frame = 0; frame < 600 && SceneManager.GetActiveScene().buildIndex == 1; frame++) UnityPlayer.RunFrame(FrameTime);
Console.WriteLine(SceneManager.GetActiveScene().buildIndex == 2 ? "The sleeper left: scene 2 is next." : "The sleeper never left.");
