/*
 * Shows the chosen option in a speech bubble for TalkingTime seconds, then calls Done to activate
 * the option's NextUp object. Speak hides any PromptManager, fills and sizes the bubble from the
 * option's OptionClickable, and starts the timer that Update advances. Done counts answers from
 * last-round options. The third such answer starts one extra talking period, and when that period
 * ends the FailTimer's instructions read "Wake up".
 */
using UnityEngine;

public class OptionSpeech : MonoBehaviour
{
    [SerializeField] GameObject Speech;
    GameObject NextUp;
    bool Talking;
    public float TalkingTime = 1.5f;
    float Timer;
    public bool IsFinalOptions;
    int FinalCount;
    bool OneLastRun;

    public void Speak(Option selection)
    {
        if (FindObjectOfType<PromptManager>() != null)
        {
            FindObjectOfType<PromptManager>().ClearPrompt();
        }
        Speech.SetActive(true);
        Speech.GetComponentInChildren<TextMesh>().text = CSVReader.Instance.Messages[selection.gameObject.GetComponent<OptionClickable>().OptionIndex].Contents;
        // Bubble width is ActualWidth/2 + 0.5, and the text's x scale is divided by the same
        // amount, so their product stays 0.1. For example, ActualWidth 3 gives a bubble of 2 and a
        // text scale of 0.05.
        Speech.transform.localScale = new Vector3(selection.GetComponent<OptionClickable>().ActualWidth / 2 + 0.5f, 1, 1);
        Speech.GetComponentInChildren<TextMesh>().transform.localScale = new Vector3(0.1f / (selection.GetComponent<OptionClickable>().ActualWidth / 2 + 0.5f), 0.1f, 0.1f);
        NextUp = selection.gameObject.GetComponent<OptionClickable>().NextUp;
        IsFinalOptions = selection.IsLastOptions;
        Talking = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Talking)
        {
            Timer += Time.deltaTime;
        }
        if (Timer >= TalkingTime)
        {
            Timer = 0;
            Talking = false;
            Done();
        }
    }

    public void Done()
    {
        Debug.Log(IsFinalOptions);
        Debug.Log(FinalCount);
        if (NextUp != null) 
        { 
            
            NextUp.SetActive(true);
        }

        if(IsFinalOptions)
        {
            
            FinalCount += 1;
        }

        // The third final answer restarts Talking once; the Done call after that adds to
        // FinalCount again, but with OneLastRun set it takes the else branch.
        if(FinalCount >= 3 && !OneLastRun)
        {
            Talking = true;
            OneLastRun = true;
        }
        else if (OneLastRun)
        {
            Debug.Log("don't look at me");
            FindObjectOfType<FailTimer>().Instructions.text = "Wake up";
        }
    }
}
