/*
 * Works as a smooth-follow camera: each LateUpdate it places itself distance units behind and
 * height units above a target, easing yaw, height and field of view toward their goals. Start
 * builds a child object under the target, rotated AngleDifference degrees about y. Setting
 * SecondaryView switches following to that child, which views the same target from another angle.
 * ZoomIn chooses which of the two field-of-view settings to ease toward.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CustomCamera : MonoBehaviour
{
    public bool SecondaryView = false;
    public bool ZoomIn = false;
    public int AngleDifference = 120;
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 0.5f;
    public float zoomDamping = 1.0f;
    private Transform secondaryViewTarget;
    private Transform primaryViewTarget;
    public float normalFieldOfView = 60.0f;
    public float zoomStateFieldOfView = 50.0f;
    private float CurrentFieldOfView = 60.0f;
    private float DesiredFieldOfView = 60.0f;
    public virtual void  Start()
    {
        // The child is created once at zero local offset, so it tracks the target's position and
        // differs only in yaw.
        GameObject GO = new GameObject("GO");
        secondaryViewTarget = GO.transform;
        secondaryViewTarget.parent = target;
        secondaryViewTarget.localPosition = Vector3.zero;
        secondaryViewTarget.localRotation = Quaternion.Euler(0, AngleDifference, 0);
        // The original target is kept here because LateUpdate overwrites target every frame, so
        // target must already be assigned before Start runs.
        primaryViewTarget = target;
    }

    public virtual void LateUpdate()
    {
        target = (SecondaryView) ? secondaryViewTarget : primaryViewTarget;
        if (!target)
            return;
        CurrentFieldOfView = GetComponent<Camera>().fieldOfView;
        if (ZoomIn)
            DesiredFieldOfView = zoomStateFieldOfView;
        else
            DesiredFieldOfView = normalFieldOfView;
        // Lerp by zoomDamping*deltaTime covers a fraction of the remaining gap each frame. For
        // example, at 60 fps with damping 1, going from 60 toward 50 moves about 0.17 degrees, so
        // the zoom eases out instead of finishing at a fixed time.
        GetComponent<Camera>().fieldOfView = Mathf.Lerp(CurrentFieldOfView, DesiredFieldOfView, zoomDamping * Time.deltaTime);
        // Calculate the current rotation angles
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Rotating Vector3.forward by the yaw alone keeps this offset horizontal; height is
        // applied separately on the next line.
        transform.position -= currentRotation * Vector3.forward * distance;
        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        // Always look at the target
        transform.LookAt(target);
    }
}
