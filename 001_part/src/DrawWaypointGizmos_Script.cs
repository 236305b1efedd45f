/*
 * Draws editor gizmos for a waypoint path: a sphere at this object and at each child transform,
 * joined by white lines in hierarchy order.
 */
using UnityEngine;
[System.Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour {
    Vector3 lastWayPoint;
    // Use this for initialization
    void Start() {
        lastWayPoint = gameObject.transform.position;
    }

    void OnDrawGizmos() {
        Component[] ts = gameObject.GetComponentsInChildren(typeof(Transform));
        foreach (Transform t in ts) {
            Gizmos.DrawSphere(t.position, .2f);
            Gizmos.color = Color.white;
            Gizmos.DrawLine(lastWayPoint, t.position);
            lastWayPoint = t.position;
        }
    }
}
