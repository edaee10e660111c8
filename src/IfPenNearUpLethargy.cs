/*
 * Each frame, raises the first Lagable's Lethargy while a Dragable is within radius of this object
 * and lowers it otherwise, which slows the held object near here.
 */
using UnityEngine;

public class IfPenNearUpLethargy : MonoBehaviour
{
    public float radius = 3;
    public float lethargyPenalty = 1;
    void Update()
    {
        
        if (FindObjectOfType<Dragable>() != null)
        {
            if (Vector3.Distance(FindObjectOfType<Dragable>().transform.position, transform.position) <= radius)
            {
                // Near: adds 0.01 per penalty point each frame, capped at 1, so with penalty 1 a
                // value of 0.5 reaches 1 in 50 frames; far: subtracts 0.02 per point, floored at
                // 0.2.
                FindObjectOfType<Lagable>().Lethargy = Mathf.Clamp(FindObjectOfType<Lagable>().Lethargy + (lethargyPenalty * 0.01f), 0.2f, 1);
            }
            else
            {
                FindObjectOfType<Lagable>().Lethargy = Mathf.Clamp(FindObjectOfType<Lagable>().Lethargy - (lethargyPenalty * 0.02f), 0.2f, 2);
            }
        }
    }
}
