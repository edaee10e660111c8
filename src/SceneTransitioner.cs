using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the scene's task: success loads the next scene, failure loads this one again, and the last
/// scene fades to white. Only the first call in a scene takes effect.
/// </summary>
public class SceneTransitioner : MonoBehaviour
{
    public SpriteRenderer WhiteCover;
    public float FadeTime = 2;
    bool Transitioning;
    bool Fading;
    float Timer;

    public void SucceedTask()
    {
        Transition(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void FailTask()
    {
        Transition(SceneManager.GetActiveScene().buildIndex);
    }

    public void FadeToWhite()
    {
        if (!Transitioning)
        {
            Transitioning = true;
            Fading = true;
        }
    }

    void Transition(int sceneIndex)
    {
        if (!Transitioning)
        {
            Transitioning = true;
            SceneManager.LoadScene(sceneIndex);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Fading)
        {
            Timer += Time.deltaTime;
            WhiteCover.color = new Color(1, 1, 1, Mathf.Clamp(Timer / FadeTime, 0, 1));
        }
    }
}
