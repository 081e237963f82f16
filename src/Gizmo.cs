/*
 * Draws a wire sphere of radius gizmoSize in gizmoColor at this object's position in the editor
 * Scene view.
 */
using UnityEngine;
using UnityEngine.AI;

public class Gizmo : MonoBehaviour
{
    public float gizmoSize = 0.75f;
    public Color gizmoColor = Color.yellow;
    //used for debugging
    void OnDrawGizmos()
    {
        Gizmos.color = gizmoColor;
        Gizmos.DrawWireSphere(transform.position, gizmoSize);

    }
}
