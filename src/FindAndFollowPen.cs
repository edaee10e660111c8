using UnityEngine;

/// <summary>
/// Keeps this object on the pen's x and y, keeping its own z, and pins the pen's Lethargy at 0.5
/// every frame.
/// </summary>
public class FindAndFollowPen : MonoBehaviour
{
    Transform Pen;
    // Start is called before the first frame update
    void Start()
    {
        
        Pen = FindObjectOfType<Dragable>().transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame so a replaced or re-spawned pen is still followed.
        Pen = FindObjectOfType<Dragable>().transform;
        Vector3 pos = Pen.position;
        transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        if (Pen.GetComponentInChildren<Lagable>() != null)
        {

            // Written every frame, so it overrides any other script that changes Lethargy, such as
            // IfPenNearUpLethargy.
            Pen.GetComponentInChildren<Lagable>().Lethargy = 0.5f;
        }
    }
}
