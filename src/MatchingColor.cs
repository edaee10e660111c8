/*
 * When the renderer becomes visible, unless IsParticleSystem is set, recolours the sprite to the
 * first camera's background colour at full alpha so it blends in.
 */
using UnityEngine;

public class MatchingColor : MonoBehaviour
{
    public bool IsParticleSystem;
    public ParticleSystem ParticleSystem;
    void OnBecameVisible()
    {
        Color BackgroundColor = FindObjectOfType<Camera>().backgroundColor;
        
        if (!IsParticleSystem)
        {
            
            GetComponent<SpriteRenderer>().color = new Color(BackgroundColor.r, BackgroundColor.g, BackgroundColor.b, 1);
        }
        
    }
}
