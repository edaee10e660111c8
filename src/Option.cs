/*
 * Click action for a dialogue choice; it registers itself with the scene's OptionManager in Start.
 */
using UnityEngine;

public class Option : ClickFunction
{
    public OptionManager OptionManager;
    public bool IsLastOptions;
    public GameObject LastScribble;
    private void Start()
    {
        OptionManager = FindObjectOfType<OptionManager>();
        if (OptionManager != null)
        {
            OptionManager.Options.Add(this);
        }
    }

    public override void PerformFunction()
    {
        // Normal choices go to OptionManager, which speaks the choice and removes the whole set.
        // Last-round choices speak, shrink LastScribble by 2 on each axis, halve its volume, and
        // then remove only this option.
        if (!IsLastOptions)
        {
            OptionManager.Select(this);
        }
        else
        {
            FindObjectOfType<OptionSpeech>().Speak(this);
            LastScribble.transform.localScale = new Vector3(LastScribble.transform.localScale.x - 2, LastScribble.transform.localScale.y - 2, LastScribble.transform.localScale.z - 2);
            LastScribble.GetComponent<AudioSource>().volume = LastScribble.GetComponent<AudioSource>().volume / 2; 
            // A volume of 1 reaches 0.125 on the third such click, which mutes it and deactivates
            // the collider's GameObject above LastScribble.
            if (LastScribble.GetComponent<AudioSource>().volume <= 0.125f)
            {
                LastScribble.GetComponent<AudioSource>().volume = 0;
                LastScribble.GetComponentInParent<Collider2D>().gameObject.SetActive(false);
            }
            Destroy(gameObject);
        }
    }
}
