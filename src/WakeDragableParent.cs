/*
 * Stops the Animator on this object when Awaken is called.
 */
using UnityEngine;

public class WakeDragableParent : MonoBehaviour
{
    public void Awaken()
    {
        GetComponent<Animator>().enabled = false;
    }
}
