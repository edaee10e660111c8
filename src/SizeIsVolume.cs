using UnityEngine;

/// <summary>
/// Has no behaviour; Update is empty.
/// </summary>
public class SizeIsVolume : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        
    }
}
