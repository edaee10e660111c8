/*
 * Tracks a Neutral, Hover or Down state from Unity's mouse callbacks and tints the first child
 * SpriteRenderer to match. Pressing enters Down and runs the ClickFunction on the same object.
 * Releasing returns to Hover or Neutral, depending on whether the pointer is still over the
 * object. Subclasses override the Enter and Exit methods to add sound or movement.
 */
using UnityEngine;

public class Clickable : MonoBehaviour
{
    public Color Neutral = Color.white;
    public Color Hover = Color.gray;
    public Color Down = Color.black;
    [SerializeField] private ClickFunction ClickFunction;
    public ClickState State;
    /// <summary>
    /// True while the pointer is outside the collider; it decides where OnMouseUp sends the state.
    /// </summary>
    public bool Exited = true;
    private void Start()
    {
        try
        {
            // Replaces any inspector value with the ClickFunction on this same object, or with
            // null if there is none.
            ClickFunction = GetComponent<ClickFunction>();
        }
        catch
        {
            Debug.Log("uh oh");
            ClickFunction = null;
        }
    }

    public virtual void OnMouseEnter()
    {
        Exited = false;
        // Only moves to Hover from Neutral, so re-entering while Down keeps the Down state.
        if (State == ClickState.Neutral)
        {
            EnterHover();
        }
    }

    public virtual void OnMouseExit()
    {
        Exited = true;
        if (State == ClickState.Hover)
        {
            Exit();
        }
    }

    public virtual void OnMouseDown()
    {
        EnterDown();
        if (ClickFunction != null)
        {
            ClickFunction.PerformFunction();
        }
    }

    public virtual void OnMouseUp()
    {
        // The object stays Down while the left button is still held.
        if (State == ClickState.Down && Input.GetMouseButton(0))
        {
            return;
        }
        if (Exited)
        {
            Exit();
        }
        else
        {
            EnterHover();
        }
    }

    public virtual void EnterHover()
    {
        State = ClickState.Hover;
        if (GetComponentInChildren<SpriteRenderer>() != null)
        {
            GetComponentInChildren<SpriteRenderer>().color = Hover;
        }
    }

    public virtual void EnterDown()
    {
        State = ClickState.Down;
        if (GetComponentInChildren<SpriteRenderer>() != null)
        {
            GetComponentInChildren<SpriteRenderer>().color = Down;
        }
    }

    public virtual void Exit()
    {
        State = ClickState.Neutral;
        if (GetComponentInChildren<SpriteRenderer>() != null)
        {
            GetComponentInChildren<SpriteRenderer>().color = Neutral;
        }
    }
}
