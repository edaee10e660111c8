/*
 * Gives each test class a base that empties the engine's static world and records every scene load
 * into Loaded. It also offers helpers that build objects, step fixed-length frames and move or
 * press the mouse. The input helpers run one frame afterward, so components see the change before
 * the test asserts. LoadScene runs a zero-length frame instead.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: the tests run one at a time, each from an empty world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Lays objects as a scene would and drives frames and the mouse through the engine stand-in.
/// </summary>
public abstract class GameTest
{
    protected const float FrameTime = 0.02f;
    /// <summary>
    /// Build indexes of scenes loaded since this test's constructor ran, in load order. Tests
    /// compare it against expected sequences.
    /// </summary>
    protected readonly List<int> Loaded = new List<int>();

    protected GameTest()
    {
        // Empties the world before subscribing, so objects from an earlier test do not run in this
        // one.
        UnityPlayer.Clear();
        SceneManager.sceneLoaded += (scene, mode) => Loaded.Add(scene.buildIndex);
    }

    protected static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var gameObject = new GameObject(name);
        // parent?.transform passes null for a root object.
        gameObject.transform.SetParent(parent?.transform);
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        gameObject.SetActive(active);
        return gameObject;
    }

    protected static void Run(float seconds)
    {
        // The frame count is seconds divided by FrameTime, rounded: Run(0.5f) runs 25 frames and
        // Run(0.1f) runs 5.
        for (int frame = 0; frame < System.Math.Round(seconds / FrameTime); frame++) UnityPlayer.RunFrame(FrameTime);
    }

    protected static Camera LayCamera()
    {
        var camera = Make("Camera").Lay<Camera>();
        // Moved back along z so objects laid at z 0 lie in front of it.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        return camera;
    }

    protected static AudioManager LayAudio(params string[] names) =>
        Make("Audio").Lay<AudioManager>(new { AudioEntries = names.Select(name => new AudioEntry { Name = name }).ToList() });

    protected static FailTimer LayTimer(TextMesh instructions, float timeLimit = 100)
    {
        var timer = Make("Timer");
        timer.Lay<TextMesh>();
        return timer.Lay<FailTimer>(new { Instructions = instructions, TimeLimit = timeLimit });
    }

    protected static AudioSource Sound(string name) => AudioManager.Instance.AudioEntries.First(entry => entry.Name == name).Source;

    protected static void MoveMouse(float x, float y)
    {
        // The world point is converted through the camera because Input.mousePosition is in screen
        // coordinates.
        Input.mousePosition = Object.FindObjectOfType<Camera>().WorldToScreenPoint(new Vector3(x, y, 0));
        UnityPlayer.RunFrame(FrameTime);
    }

    protected static void Press(bool down)
    {
        Input.SetMouseButton(0, down);
        UnityPlayer.RunFrame(FrameTime);
    }

    protected static void LoadScene(int index)
    {
        SceneManager.LoadScene(index);
        UnityPlayer.RunFrame(0);
    }
}
