using UnityEngine;

/// <summary>
/// Keeps B enabled exactly when A is not; rechecked every frame.
/// </summary>
public class HardScriptLink : MonoBehaviour
{
    public Clickable A;
    public Clickable B;
    // Update is called once per frame
    void Update()
    {
        if (A.enabled)
        {
            B.enabled = false;
        }
        else
        {
            B.enabled = true;
        }
    }
}
