/*
 * Spins and zooms an orthographic camera every frame by amounts scaled from SpinSeverity and
 * ZoomSeverity. On an object without a Camera, it instead passes its severities to the
 * CameraMalfunction on the scene's camera, switches on AdditionalMalfunction and disables itself.
 */
using UnityEngine;

public class CameraMalfunction : MonoBehaviour
{
    public float SpinSeverity;
    public float ZoomSeverity;

    public GameObject AdditionalMalfunction;

    // Update is called once per frame
    void Update()
    {

        if (GetComponent<Camera>() != null)
        {
            // The change is per frame, not per second: SpinSeverity 50 turns the camera 0.5
            // degrees each frame.
            GetComponent<Camera>().transform.Rotate(0, 0, SpinSeverity * 0.01f);
            GetComponent<Camera>().orthographicSize += ZoomSeverity * 0.001f;
        }
        else
        {
            FindObjectOfType<Camera>().GetComponent<CameraMalfunction>().SpinSeverity = SpinSeverity;
            FindObjectOfType<Camera>().GetComponent<CameraMalfunction>().ZoomSeverity = ZoomSeverity;
            if (AdditionalMalfunction != null)
            {
                if (!AdditionalMalfunction.activeInHierarchy)
                {
                    AdditionalMalfunction.SetActive(true);
                }
            }
            enabled = false;
        }
    }
}
