/*
 * Sets the Text of every Prompt on this object's PromptManager to entry LineItem of the
 * ConfrontationManager's list for the active confrontation, so all of those prompts show the same
 * line.
 */
using UnityEngine;

public class ConfrontationMessenger : MonoBehaviour
{
    public int LineItem;
    void Start()
    {
        ConfrontationManager Confrontator = FindObjectOfType<ConfrontationManager>();
        // PromptManager.Start also sets Prompt.Text from the CSV unless SkipCSV is set, so
        // whichever Start runs later decides the text.
        for (int i = 0; i < GetComponent<PromptManager>().Prompts.Count; i++)
        {
            Prompt PromptToModify = GetComponent<PromptManager>().Prompts[i];
            
            if (Confrontator.Confrontation == Confrontation.one)
            {
                PromptToModify.Text = Confrontator.OnePrompts[LineItem];
            }
            if (Confrontator.Confrontation == Confrontation.two)
            {
                PromptToModify.Text = Confrontator.TwoPrompts[LineItem];
            }
        }
    }


}
