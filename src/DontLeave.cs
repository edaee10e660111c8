/*
 * Restarts the lap through LapManager.StartAgain whenever any 2D collider leaves this trigger.
 */
using UnityEngine;

public class DontLeave : MonoBehaviour
{
    private void OnTriggerExit2D(Collider2D collision)
    {
        Debug.Log("left");
        FindObjectOfType<LapManager>().StartAgain();
    }
}
