/*
 * A Dragable that chases the cursor with physics instead of jumping to it. While held, Update sets
 * ParentRigidbody's velocity to the vector from the parent to the cursor times 1/Lethargy. The
 * object therefore moves fast when far away and slows as it closes in. Other components raise or
 * lower Lethargy.
 */
using UnityEngine;

public class Lagable : Dragable
{
    /// <summary>
    /// Divides the chase speed: 0.5 doubles it and 2 halves it.
    /// </summary>
    public float Lethargy = 1;
    Vector3 Offset;
    Vector3 Dir = Vector3.zero;
    public Rigidbody2D ParentRigidbody;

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
        Offset = transform.position - FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
    }

    public override void OnMouseUp()
    {
        base.OnMouseUp();
        AudioManager.Instance.StopSound(ClickSound);
        // Dir is cleared on release and on exit; the rigidbody's velocity is not touched here.
        Dir = Vector3.zero;
    }

    public override void EnterHover()
    {
        try
        {
            HardCodeHoverSource.Play();
        }
        catch
        {
            AudioManager.Instance.PlaySound(HoverSound);
        }
        
        
        base.EnterHover();
    }

    public override void EnterDown()
    {
        try
        {
            HardCodeClickSource.Play();
        }
        catch
        {
            AudioManager.Instance.PlaySound(ClickSound);
        }
        base.EnterDown();
    }

    public override void Exit()
    {
        base.Exit();
        Dir = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        
        if (State == ClickState.Down)
        {
            float Speed = 1 / Lethargy;
            Vector3 MousePos = FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
            
            Dir = new Vector3(MousePos.x - ParentRigidbody.transform.position.x, MousePos.y - ParentRigidbody.transform.position.y, 0);
            // Example: with the cursor 3 units right of the parent and Lethargy 0.5, the velocity
            // is 6 units per second to the right.
            ParentRigidbody.velocity = Dir * Speed;
        }
    }
}
