/*
 * After Respond hides the prompt, waits ThinkingTime seconds, then shows ResponseBox with a sound,
 * then succeeds the task after another ThinkingTime.
 */
using UnityEngine;

public class ResponseManager : MonoBehaviour
{
    public GameObject ResponseBox;
    public TextMesh TextMesh;
    float ThinkingTime = 2;
    float Timer;
    bool StartDelay;
    bool EndDelay;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void Respond(int selection)
    {
        FindObjectOfType<PromptManager>().ClearPrompt();
        StartDelay = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (StartDelay)
        {
            Timer += Time.deltaTime;
        }
        if (Timer >= ThinkingTime)
        {
            // This is checked before the StartDelay branch, and EndDelay is still false in the
            // frame the response appears. Timer is also reset then, so success needs a second full
            // delay.
            if (EndDelay)
            {
                FindObjectOfType<SceneTransitioner>().SucceedTask();
            }
            if (StartDelay)
            {
                StartDelay = false;
                Timer = 0;
                FillResponse();
            }
        }
        if (EndDelay)
        {
            Timer += Time.deltaTime;
        }
    }

    void FillResponse()
    {
        AudioManager.Instance.PlaySound("response1");
        ResponseBox.SetActive(true);
        EndDelay = true;
    }
}
