using UnityEngine;

/// <summary>
/// Counts down TimeLimit seconds, showing the whole seconds left on its own TextMesh, and fails the
/// task once at zero. Instructions is the task's instruction line.
/// </summary>
public class FailTimer : MonoBehaviour
{
    public TextMesh Instructions;
    public float TimeLimit = 30;
    float TimeLeft;
    bool Failed;

    void Start()
    {
        TimeLeft = TimeLimit;
    }

    // Update is called once per frame
    void Update()
    {
        TimeLeft = Mathf.Clamp(TimeLeft - Time.deltaTime, 0, TimeLimit);
        GetComponent<TextMesh>().text = ((int)TimeLeft).ToString();
        if (TimeLeft == 0 && !Failed)
        {
            Failed = true;
            FindObjectOfType<SceneTransitioner>().FailTask();
        }
    }
}
