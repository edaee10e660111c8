/*
 * Restarts the lap through LapManager.StartAgain whenever any 2D collider enters this trigger.
 */
using UnityEngine;

public class DontEnter : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("entered");
        FindObjectOfType<LapManager>().StartAgain();
    }
}
