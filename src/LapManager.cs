using UnityEngine;

/// <summary>
/// Remembers where the pen's body stood at the start and puts it back there, stopped, when the lap
/// starts again.
/// </summary>
public class LapManager : MonoBehaviour
{
    public Rigidbody2D Pen;
    Vector3 StartPosition;

    void Start()
    {
        StartPosition = Pen.transform.position;
    }

    public void StartAgain()
    {
        Pen.transform.position = StartPosition;
        Pen.velocity = Vector3.zero;
    }
}
