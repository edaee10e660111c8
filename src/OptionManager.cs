/*
 * Holds the options that registered themselves and handles a pick. It records the pick's index in
 * Selection, has OptionSpeech say it, then destroys every option and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class OptionManager : MonoBehaviour
{
    public List<Option> Options;
    public int Selection;
    public TextMesh HardCodeBroadcast;

    public void Select(Option selection)
    {
        for(int i = 0; i < Options.Count; i++)
        {
            if (Options[i] == selection)
            {
                Selection = i;
                FindObjectOfType<OptionSpeech>().Speak(Options[i]);
                // After Clear the list is empty, so the loop ends at the next check.
                Clear();
            }
        }
    }

    void Clear()
    {
        foreach (var option in Options)
        {
            Destroy(option.gameObject);
        }
        Options.Clear();
    }
}
