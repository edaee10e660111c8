/*
 * Hands off to the SceneTransitioner when something enters this trigger. In the scene with build
 * index 22, any object fades to white; elsewhere, only a WakeDragable or a FinalClusterController
 * counts as success.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Leave : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (SceneManager.GetActiveScene().buildIndex == 22)
        {
            FindObjectOfType<SceneTransitioner>().FadeToWhite();
            return;
        }
        if (collision.GetComponent<WakeDragable>() != null)
        {
            FindObjectOfType<SceneTransitioner>().SucceedTask();
        }

        if (collision.GetComponent<FinalClusterController>() != null)
        {
            FindObjectOfType<SceneTransitioner>().SucceedTask();
        }
    }
}
