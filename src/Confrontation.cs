using UnityEngine;

/// <summary>
/// Which of the three confrontations a scene stages; ConfrontationManager picks its lines by it.
/// </summary>
public enum Confrontation
{
    one,
    two, 
    three
}
