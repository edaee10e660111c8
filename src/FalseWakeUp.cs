/*
 * Click action that fails the current task through the scene's SceneTransitioner.
 */
using UnityEngine;

public class FalseWakeUp : ClickFunction
{
    public override void PerformFunction()
    {
        base.PerformFunction();
        FindObjectOfType<SceneTransitioner>().FailTask();
    }
}
