using UnityEngine;
using UnityEngine.AI;

public class Gizmo : MonoBehaviour
{
    public float gizmoSize = 0.75f;
    public Color gizmoColor = Color.yellow;
    //used for debugging
    void OnDrawGizmos()
    {
        // Always drawn white; gizmoColor is not used.
        Gizmos.color = Color.white;
        Gizmos.DrawWireSphere(transform.position, gizmoSize);

    }
}
