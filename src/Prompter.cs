/*
 * Shows one Prompt at a time in a text box and, after its ReadingTime, asks the PromptManager for
 * the next one. PlayPrompt sets the text, box scale and sound, and Update counts the time.
 */
using UnityEngine;

public class Prompter : MonoBehaviour
{
    bool StopTimer = true;
    float Timer;
    [HideInInspector] public PromptManager PromptManager;
    [HideInInspector]public Prompt Prompt;
    // Start is called before the first frame update
    void Start()
    {
        PromptManager = FindObjectOfType<PromptManager>();
    }

    public void PlayPrompt(Prompt prompt)
    {
        Prompt = prompt;
        StopTimer = false;
        gameObject.SetActive(true);
        GetComponentInChildren<TextMesh>().text = prompt.Text;
        GetComponentInChildren<SpriteRenderer>().transform.localScale = prompt.TextBoxSize;
        // SoundEffect is looked up by name; a name matching no AudioEntry plays nothing.
        AudioManager.Instance.PlaySound(prompt.SoundEffect);
    }
    // Update is called once per frame
    void Update()
    {
        if (!StopTimer)
        {
            Timer += Time.deltaTime;
        }
        if (Timer >= Prompt.ReadingTime)
        {
            StopTimer = true;
            // Reset before Next, because Next calls PlayPrompt again, which restarts the timing.
            Timer = 0;
            PromptManager.Next();
        }
    }

    public void RemovePrompt()
    {
        StopTimer = false;
         gameObject.SetActive(false);
    }
}
