/*
 * Builds the dialogue lines for a confrontation scene from the answers recorded in StoreChoices.
 * For Confrontation.one it appends the first two chosen options to OnePrompts. For
 * Confrontation.two it appends the last chosen option, a fixed line, and a line picked from the
 * fourth and fifth choices. ConfrontationMessenger reads these lists by index in its own Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfrontationManager : MonoBehaviour
{
    public Confrontation Confrontation;
    public List<string> OnePrompts;
    public List<string> TwoPrompts;
    public GameObject ThreeOptions;

    private void Start()
    {
        if (Confrontation == Confrontation.one)
        {
            // Needs at least two recorded choices.
            OnePrompts.Add(StoreChoices.Instance.ChosenOptions[0]);
            OnePrompts.Add(StoreChoices.Instance.ChosenOptions[1]);
        }
        if (Confrontation == Confrontation.two)
        {
            TwoPrompts.Add(StoreChoices.Instance.ChosenOptions[StoreChoices.Instance.ChosenOptions.Count - 1]);
            TwoPrompts.Add("I had a nightmare...");
            // Needs at least five recorded choices; indices 3 and 4 are the fourth and fifth.
            string FourthChoice = StoreChoices.Instance.ChosenOptions[3];
            string FifthChoice = StoreChoices.Instance.ChosenOptions[4];
            // The checks run in order, so "No." in either choice wins over the others; if nothing
            // matches, TwoPrompts gets only two new lines.
            if (FourthChoice == "No." || FifthChoice == "No.")
            {
                TwoPrompts.Add("Get away from me...");
            }
            else if (FourthChoice == "I really have to get this done." || FifthChoice == "I really have to get this done.")
            {
                TwoPrompts.Add("Please, just leave me alone...");
            }
            else if (FourthChoice == "I wish I could." || FifthChoice == "I wish I could.")
            {
                TwoPrompts.Add("I just need a break...");
            }
        }
    }
}
