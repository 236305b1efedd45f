/*
 * Records an arrow's local pose and parent under its quiver at start, so GoBackToQuiver can
 * reparent it and restore that exact pose.
 */
using UnityEngine;
[System.Serializable]
public class projectile : MonoBehaviour {
    private Vector3 quiverLocalPosition;
    private Vector3 quiverLocalRotation;
    private Transform quiver;
    // Use this for initialization
    void Start() {
        // set the quiver pos
        quiverLocalPosition = transform.localPosition;
        quiverLocalRotation = transform.localRotation.eulerAngles;
        quiver = transform.parent;
    }

    /// <summary>
    /// Relies on Start having run; before that the stored pose is zero and the parent null.
    /// </summary>
    public void GoBackToQuiver() {
        transform.parent = quiver;
        transform.localPosition = quiverLocalPosition;
        transform.localEulerAngles = quiverLocalRotation;
    }
}
