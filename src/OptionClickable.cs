/*
 * Shows a dialogue option hidden behind an inner-thought cover until it is hovered. Start fills
 * both texts from CSVReader messages by index and sizes the button. The first mouse enter plays
 * the cover's particles and sound, widens the button and reveals the real option. Pressing records
 * the shown text in StoreChoices and then runs Clickable's Down handling and ClickFunction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OptionClickable : Clickable
{
    public GameObject InnerThoughtCover;
    public GameObject InnerThoughtParticleAway;
    public GameObject ActualOption;
    [SerializeField] private float ThoughtWidth = 2;
    public float ActualWidth = 2;
    [SerializeField] private int InnerThoughtIndex;
    public int OptionIndex;
    public GameObject NextUp;

    // Start is called before the first frame update
    void Start()
    {
        // The cover text is filled only when a particle object is assigned.
        if (InnerThoughtParticleAway != null)
        {
            
            InnerThoughtCover.GetComponentInChildren<TextMesh>().text = CSVReader.Instance.Messages[InnerThoughtIndex].Contents;
        }
        
        
        ActualOption.GetComponent<TextMesh>().text = CSVReader.Instance.Messages[OptionIndex].Contents;
        transform.localScale = new Vector3(ThoughtWidth, transform.localScale.y, transform.localScale.z);
        // Divides the text's x scale by ThoughtWidth/2 to undo the parent's stretch. With
        // ThoughtWidth 4 the parent is 4 wide and the text is half as wide locally, so it looks
        // the same as at width 2.
        InnerThoughtCover.GetComponentInChildren<TextMesh>().transform.localScale = new Vector3(InnerThoughtCover.GetComponentInChildren<TextMesh>().transform.localScale.x / (ThoughtWidth / 2), InnerThoughtCover.GetComponentInChildren<TextMesh>().transform.localScale.y, InnerThoughtCover.GetComponentInChildren<TextMesh>().transform.localScale.z);
    }

    public override void OnMouseEnter()
    {
        DispelThought();
        base.OnMouseEnter();
    }

    public override void OnMouseDown()
    {
        AudioManager.Instance.PlaySound("option");
        // In the scene with build index 0, pressing any option completes the task.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            FindObjectOfType<SceneTransitioner>().SucceedTask();
        }
        if (FindObjectOfType<StoreChoices>() != null)
        {
            // Stores the exact displayed text, which ConfrontationManager compares against fixed
            // strings and LiarCheck searches.
            FindObjectOfType<StoreChoices>().ChosenOptions.Add(ActualOption.GetComponent<TextMesh>().text);
        }
        base.OnMouseDown();
    }

    private void DispelThought()
    {
        if (InnerThoughtParticleAway != null)
        {
            InnerThoughtParticleAway.SetActive(true);
            AudioManager.Instance.PlaySound("what are you");
            // Cleared so that later hovers take the else branch and play "no".
            InnerThoughtParticleAway = null;
        } else
        {
            AudioManager.Instance.PlaySound("no");
        }
        if (InnerThoughtCover!= null)
        {
            transform.localScale = new Vector3(ActualWidth, transform.localScale.y, transform.localScale.z);
            ActualOption.transform.localScale = new Vector3(ActualOption.transform.localScale.x / (ActualWidth / 2), ActualOption.transform.localScale.y, ActualOption.transform.localScale.z);
            InnerThoughtCover.SetActive(false);
            // Cleared so the widening and reveal happen only once.
            InnerThoughtCover = null;
            ActualOption.SetActive(true);
        }
    }
}
