/*
 * Defines the shared click states and a draggable with two phases. While it is asleep, dragging
 * moves it on a damped local offset from the mouse, and each release counts a stir and snaps it
 * back to its sleep position. When the stir count reaches StirsUntilWoken, it wakes, hides its
 * sleep effects and updates the instructions. After that, holding it drives the parent Rigidbody2D
 * horizontally toward the mouse.
 */
using UnityEngine;

public enum ClickState
{
    Neutral,
    Hover,
    Down
}

public class WakeDragable : Clickable
{
    //these variables are really what changes with acceleration. 
    [SerializeField]
    private bool Asleep = true;
    public int StirsUntilWoken = 1;
    [SerializeField]
    private Vector3 SleepPos;
    public float Lethargy = 1f;
    private Vector3 Dir = Vector3.zero;
    private Vector3 Offset;
    public Rigidbody2D ParentRigidbody;

    [SerializeField]
    private int Stirs;
    public string LeaveText;
    public Transform Sleepies;

    public string HoverSound = "hoverStir";
    public string ClickSound = "stir";

    // Start is called before the first frame update
    void Start()
    {
        // Captured at start so that both waking and failed stirs can snap back here.
        SleepPos = transform.localPosition;
    }

    public override void OnMouseEnter()
    {
        base.OnMouseEnter();
    }

    public override void OnMouseExit()
    {
        base.OnMouseExit();
    }

    public override void OnMouseDown()
    {
        base.OnMouseDown();
        // Stores the gap between the local position and the damped mouse point, so the drag in
        // Update starts without a jump.
        Offset = transform.localPosition - FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition) / (4 * Lethargy);
    }

    public override void OnMouseUp()
    {
        base.OnMouseUp();

        if (Asleep)
        {
            Stirs++;
            // Compared with ==, so with StirsUntilWoken 3 the third release wakes it and the first
            // two send it back to bed.
            if (StirsUntilWoken == Stirs)
            {
                WakeUp();
            }
            else
            {
                BackToBed();
            }
        }
        else
        {
            ParentRigidbody.velocity = Vector3.zero;

        }


    }



    public override void EnterHover()
    {
        AudioManager.Instance.PlaySoundRandomPitch(HoverSound, Random.Range(0.5f, 1.5f));
        base.EnterHover();
        
    }

    public override void EnterDown()
    {
        AudioManager.Instance.PlaySoundRandomPitch(ClickSound, Random.Range(0.5f, 1.5f));

        base.EnterDown();

    }

    public override void Exit()
    {
        base.Exit();
    }

    private void Update()
    {
        if(Asleep)
        {
            if (State == ClickState.Down)
            {
                // The mouse point is divided by 4 × Lethargy, so at Lethargy 1 the object moves a
                // quarter as far as the mouse.
                float damping = 4 * Lethargy;
                Vector3 mousePos = FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
                mousePos = mousePos / damping + Offset;
                transform.localPosition = new Vector3(mousePos.x, mousePos.y, 0f);
            }
        }
        else
        {
            if (State == ClickState.Down)
            {
                float speed = 1 / Lethargy;
                Vector3 mousePos = FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
                Dir = new Vector3(mousePos.x - ParentRigidbody.transform.position.x, 0f, 0f);
                ParentRigidbody.velocity = Dir * speed;
            }
        }
        
    }

    private void WakeUp()
    {
        transform.localPosition = SleepPos;
        Asleep = false;

        try
        {
            // The empty catch lets waking go on when there are no child particles.
            GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
        }
        catch
        {

        }
        
        GetComponentInParent<Animator>().SetBool("Awake", true);

        if(FindObjectOfType<FailTimer>() != null)
        {
            FindObjectOfType<FailTimer>().Instructions.text = LeaveText;
        }
        Sleepies.localScale = Vector3.zero;
        Sleepies.GetComponent<AudioSource>().volume = 0f;
    }

    private void BackToBed()
    {
        transform.localPosition = SleepPos;

        // Each failed stir halves the sleep effect's scale and volume, so after two stirs both are
        // at a quarter.
        Sleepies.localScale = new Vector3(Sleepies.localScale.x / 2, Sleepies.localScale.y / 2, Sleepies.localScale.z / 2);
        Sleepies.GetComponent<AudioSource>().volume = Sleepies.GetComponent<AudioSource>().volume / 2;
    }
}
