using System;

/// <summary>
/// The name FireButton uses for the zooming follow camera CustomCamera.
/// </summary>
[Serializable]
public class ZoomCamera : CustomCamera
{
}
