/*
 * Extends Clickable so the object follows the mouse while held and plays hover and click sounds.
 * EnterHover and EnterDown first try their assigned AudioSource. If that call throws, they play
 * the named sound through AudioManager instead. OnMouseUp stops the click sound by name.
 */
using UnityEngine;

public class Dragable : Clickable
{
    Vector3 Offset;
    public AudioSource HardCodeHoverSource;
    public AudioSource HardCodeClickSource;
    public string HoverSound;
    public string ClickSound;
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
        // Stores the gap between the object and the cursor, so dragging doesn't snap the object's
        // centre onto the pointer.
        Offset = transform.position - FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
    }

    public override void OnMouseUp()
    {
        base.OnMouseUp();
        AudioManager.Instance.StopSound(ClickSound);
    }

    public override void EnterHover()
    {
        try
        {
            // An unassigned source makes this call throw, which selects the AudioManager fallback
            // below.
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
    }

    // Update is called once per frame
    void Update()
    {
        if (State == ClickState.Down)
        {
            Vector3 MousePos = FindObjectOfType<Camera>().ScreenToWorldPoint(Input.mousePosition);
            MousePos += Offset;
            // Z is forced to 0 whatever the camera's depth.
            transform.position = new Vector3(MousePos.x, MousePos.y, 0);
        }
    }
}
