using UnityEngine;

/// <summary>
/// Overwrites the fail timer's text every frame with a random integer from -99 to 3.
/// </summary>
public class MessWithProgress : MonoBehaviour
{
    TextMesh Timer;
    void Start()
    {
       Timer = FindObjectOfType<FailTimer>().GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        // Int Random.Range excludes the upper bound, so 4 never appears.
        Timer.text = Random.Range(-99, 4).ToString();
    }
}
