/*
 * When the scene starts, any recorded choice containing CheckPhrase replaces the FailTimer's
 * instructions with ReplacementInstructions and activates AdditionalMalfunction; several matches
 * repeat the same effect.
 */
using UnityEngine;

public class LiarCheck : MonoBehaviour
{
    public GameObject AdditionalMalfunction;
    public string CheckPhrase = "(lie)";
    public string ReplacementInstructions = "Liar.";
    // Start is called before the first frame update
    void Start()
    {
        foreach (var option in StoreChoices.Instance.ChosenOptions)
        {
            if (option.Contains(CheckPhrase))
            {
                FindObjectOfType<FailTimer>().Instructions.text = ReplacementInstructions;
                AdditionalMalfunction.SetActive(true);
            }
        }
    }
}
