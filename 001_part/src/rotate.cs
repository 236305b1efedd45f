/*
 * Orbits the camera around target. Touch drags in Update change yaw x and pitch y, while
 * LateUpdate adds a one-degree-per-frame drift, applies scroll-wheel and pinch zoom, clamps both,
 * and then places the camera.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Key Mouse Orbit")]
public class rotate : MonoBehaviour {
	
	public Transform target;
	public float distanceMin = 10.0f;
	public float distanceMax = 15.0f;
	public float distanceInitial = 12.5f;
	public float scrollSpeed = 1.0f;
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	public int yMinLimit = -40;
	public int yMaxLimit = 40;
	private float x = 0.0f;
	private float y = 0.0f;
	private float prevX = 0;
	private float newX = 0;
	private float distanceCurrent;

	public float startTime;
	public Vector2 startPos;
	public Matrix4x4 calibrationMatrix;

	
	// Use this for initialization
	void Start () {

		calibrateAccelerometer();
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		distanceCurrent = distanceInitial;
		
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	} // Start
	
	void Update()
	{
		if(Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			x += touch.deltaPosition.x/2;
			// Each pixel dragged turns half a degree, and dragging upward lowers y.
			y -= touch.deltaPosition.y/2;
			// The start and end x of the last swipe are kept; both begin at 0, so before any swipe
			// the drift takes the else branch, x -= 1.
			if(touch.phase == TouchPhase.Began)
				prevX = touch.position.x;
			else if(touch.phase == TouchPhase.Ended)
				newX = touch.position.x;

		} // if
	} // Update
	
	void LateUpdate () {
		if (target) {

			// keep orbiting in the direction of the last swipe
			if (prevX < newX)
				x+= 1;
			else
				x-= 1;
			distanceCurrent -= Input.GetAxis("Mouse ScrollWheel") * scrollSpeed;
			if(Input.touchCount>1)
			{
				Touch touchzero = Input.GetTouch(0);
				Touch touchone = Input.GetTouch(1);
				Vector2 touchdelta = touchzero.position - touchone.position;
				Vector2 touchprevdelta = (touchzero.position - touchzero.deltaPosition) - (touchone.position - touchone.deltaPosition);
				// The change in finger spacing is halved, so spreading the fingers 40 pixels wider
				// cuts the distance by 20 before the clamp to 10..15.
				distanceCurrent -= (touchdelta.magnitude - touchprevdelta.magnitude)/2;
			}
			distanceCurrent = Mathf.Clamp(distanceCurrent, distanceMin, distanceMax);
			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// The camera sits half a unit up and distanceCurrent behind the target in the rotated
			// frame; at distance 12.5 and zero angles it lands at target + (0, 0.5, -12.5).
			Vector3 position = rotation * new Vector3(0.0f, 0.5f, -distanceCurrent) + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	} // LateUpdate
	
	/// <summary>
	/// Wraps the angle by at most one turn, then clamps it; -370 becomes -10, which lies inside
	/// -40..40 and is returned as is.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	} // ClampAngle

	public void calibrateAccelerometer()
	{
	} // calibrateAccelerometer

	/// <summary>
	/// MultiplyVector applies the matrix's rotation and scale but not its translation.
	/// </summary>
	public Vector3 getAccelerometer(Vector3 accelerator)
	{

		//This function will convert my accelerator vector to the calibrated space using the matrix
		return calibrationMatrix.MultiplyVector(accelerator);

	} // getAccelerometer
} // class
