using UnityEngine;
[System.Serializable]
public class HorizontalMovementScript : MonoBehaviour {
    public Joystick moveJoystick;
    public Joystick rotateJoystick;
    public Vector2 rotationSpeed;
    private Transform thisTransform;
    public Transform cameraPivot;
    /// <summary>
    /// Degrees per second at full stick: 50 for yaw, 25 for pitch.
    /// </summary>
    public HorizontalMovementScript() { rotationSpeed = new Vector2(50.0f, 25.0f); }
    // Use this for initialization
    void Start() {
        thisTransform = this.transform;
    }

    // Update is called once per frame
    void Update() {
        var rotationVector2 = rotateJoystick.position;
        rotationVector2.x *= rotationSpeed.x;
        rotationVector2.y *= rotationSpeed.y;
        rotationVector2 *= Time.deltaTime;
        // rotate the NPC and its camera based on input
        thisTransform.Rotate(0, rotationVector2.x, 0, Space.World);
        // Negative so pushing the stick up pitches the camera upward.
        cameraPivot.Rotate(-rotationVector2.y, 0, 0);

    }
}
