/*
 * Lets the player drag a cluster sideways along a long track by pulling its parent Rigidbody2D
 * toward the mouse's x position while the cluster is held. Each frame, Update moves the parent;
 * then LethargyCheck reads this object's x to pick a zone. Sap zones raise Lethargy and tilt the
 * camera, while other spots let both ease back. Lethargy divides the drag speed, so deeper zones
 * make the cluster sluggish, and the camera's tilt sets the Pivot rotation and the particle drift.
 * Touching any trigger switches the camera from following to zooming in.
 */
using UnityEngine;

public class FinalClusterController : Clickable
{
    //these variables are really what changes with acceleration. 
    public float Lethargy = 1f;
    private Vector3 Dir = Vector3.zero;
    private Vector3 Offset;
    public Rigidbody2D ParentRigidbody;
    public GameObject Pivot;

    [SerializeField]
    private int Stirs;

    public string HoverSound = "hoverStir";
    public string ClickSound = "stir";
    // Start is called before the first frame update
    void Start()
    {
        // Cached here because Update and the sap methods read and rotate this camera every frame.
        Camera = FindObjectOfType<Camera>();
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
        Offset = transform.localPosition - FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
    }

    public override void OnMouseUp()
    {
        base.OnMouseUp();
        ParentRigidbody.velocity = Vector3.zero;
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

    private Camera Camera;
    private void Update()
    {
        if (State == ClickState.Down)
        {
            // Speed is the inverse of Lethargy: with the mouse 3 units right of the parent and
            // Lethargy 1.5, the parent moves right at 2 units per second.
            float speed = 1f / Lethargy;
            Vector3 mousePos = FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
            Dir = new Vector3(mousePos.x - ParentRigidbody.transform.position.x, 0f, 0f);
            ParentRigidbody.velocity = Dir * speed;
        }

        // The follow target is 4 units left of the parent. Camera x is capped at 0, and zoom grows
        // as the target moves left: parent x 4 gives size 5, x 0 gives 7, and x -6 or further
        // gives the cap of 10.
        float offsetOfTarget = ParentRigidbody.transform.position.x - 4f; 

        LethargyCheck();
        Debug.Log(Camera.transform.rotation.eulerAngles.z);
        if (!MovingOn)
        {
            this.transform.position = new Vector3(transform.position.x, transform.position.y, -1f);
            Camera.transform.position = new Vector3(Mathf.Clamp(offsetOfTarget, -1000f , 0f), Camera.transform.position.y, Camera.transform.position.z);
            Camera.orthographicSize = Mathf.Clamp(5f - offsetOfTarget / 2f, 5f, 10f);
        }
        else
        {
            // After a trigger hit the camera stops following and shrinks its view by 0.1 every
            // frame.
            Camera.orthographicSize = Camera.orthographicSize - .1f;
        }

    }

    /// <summary>
    /// Set once this object passes x -325 and never cleared, which makes Recover return at once
    /// from then on.
    /// </summary>
    private bool PassedPointOfThePointOfNoReturn = false;
    private void LethargyCheck()
    {
        // Zones are tested in order with exclusive bounds, and the gaps between them, including 0
        // down to -27.5, fall through to Recover.
        if (transform.position.x < -27.5f && transform.position.x > -32.5f)
        {
            Sap();
        }
        else if (transform.position.x < -46f && transform.position.x > -86f)
        {
            Sap();
        }
        else if (transform.position.x < -108f && transform.position.x > -116f)
        {
            Sap();
        }
        else if (transform.position.x < -142f && transform.position.x > -162f)
        {
            Sap();
        }
        else if (transform.position.x < -167f && transform.position.x > -175f)
        {
            Sap();
        }
        else if (transform.position.x < -181f && transform.position.x > -189f)
        {
            Sap();
        }
        else if (transform.position.x < -194f && transform.position.x > -217f)
        {
            SevereSap();
        }
        else if (transform.position.x < -232f && transform.position.x > -239f)
        {
            Sap();
        }
        else if (transform.position.x < -265f && transform.position.x > -302f)
        {
            SevereSap();
        }
        else if (transform.position.x < -325f)
        {
            UnrecoverableSap();
        }
        else
        {
            Recover();
        }

        Pivot.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Camera.transform.rotation.eulerAngles.z));

        var particles = FindObjectsOfType<ParticleSystem>();
        foreach(ParticleSystem particleSystem in particles)
        {
            var velocity = particleSystem.velocityOverLifetime;
           // Particle drift follows the camera tilt: 20 when level, 60 at a 20 degree tilt.
           velocity.xMultiplier = Camera.transform.rotation.eulerAngles.z * 2f + 20f;
        }
    }

    private void Sap()
    {
        // Each call adds about 1/60, so 60 sapping frames add 1. The clamp to 4 also pulls a value
        // raised by a severe zone back down to 4.
        Lethargy = Mathf.Clamp(Lethargy + .016667f, 1f, 4f);
        if(Camera.transform.rotation.eulerAngles.z < 20f)
        {
            Camera.transform.Rotate(0f, 0f, .016667f);
        }
    }

    private void SevereSap()
    {
        Lethargy = Mathf.Clamp(Lethargy + .04f, 1f, 6f);
        if (Camera.transform.rotation.eulerAngles.z < 60f)
        {
            Camera.transform.Rotate(0f, 0f, .04f);
        }
    }

    private void Recover()
    {
        if (PassedPointOfThePointOfNoReturn)
        {
            return;
        }
        Lethargy = Mathf.Clamp(Lethargy - .004f, 1f, 4f);
        Camera.transform.Rotate(0f, 0f, -.016667f);
        // The quaternion's z component drops below zero once the tilt passes level, so the camera
        // is snapped back to no rotation.
        if(Camera.transform.rotation.z <= 0)
        {
            Camera.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
    }

    private void UnrecoverableSap()
    {
        PassedPointOfThePointOfNoReturn = true;
        Lethargy = Mathf.Clamp(Lethargy + .12f, 1f, 6f);
        if (Camera.transform.rotation.eulerAngles.z < 80f)
        {
            Camera.transform.Rotate(0f, 0f, .12f);
        }
    }

    //On Complete
    private bool MovingOn = false;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, -1f);
        MovingOn = true;
    }
}
