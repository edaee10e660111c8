using UnityEngine;

/// <summary>
/// Three-step ordinal; no uses are shown here.
/// </summary>
public enum Confrontation
{
    one,
    two, 
    three
}
