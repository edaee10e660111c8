/*
 * Base action that a Clickable runs on mouse down; subclasses override PerformFunction, which does
 * nothing here.
 */
using UnityEngine;

public class ClickFunction : MonoBehaviour
{

    public virtual void PerformFunction()
    {

    }
}
