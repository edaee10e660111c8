/*
 * Deactivates its GameObject once Duration seconds have passed; the timer is reset first, so a
 * reactivated object waits the full Duration again.
 */
using UnityEngine;

public class DisableAfterDuration : MonoBehaviour
{
    public float Duration = 2;
    float Timer;

    // Update is called once per frame
    void Update()
    {
        Timer += Time.deltaTime;
        if (Timer >= Duration)
        {
            Timer = 0;
            gameObject.SetActive(false);
        }
    }
}
