using UnityEngine;

/// <summary>
/// Scripted scene: turns off player controls, plays walk sounds and a walk, then a crouch, and
/// hands over to the next waypoint set.
/// </summary>
[System.Serializable]
public class PatrolBehaviorNext : MonoBehaviour
{
	public Transform[] patrolPoints;
	public float patrolWalkSpeed = 2;		// Patrol speed for the Medieval models
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2;
	public float delayAtPatrolPointMax = 5;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;
	private Vector3 rotatePlane;
	public GameObject horse;
	public GameObject player;
	public GameObject playerCamera;
	public GameObject horseCamera;
	public GameController GameControllerScript;
	public GameObject FireButton;
	public PlayerRelativeControl PlayerRelativeCont;
	public GameObject nextWaypoints;
	public GameObject fakeHorse;
	public GameObject playerRotation;

	// AUDIO VARIABLE
	public AudioClip playerWalkSound;

	public void PlayRandomWalkAnimation()	// FUNCTION TO PLAY HORSE RUN ANIMATION
	{
		horse.GetComponent<Animation>().Play("horseRun", PlayMode.StopAll);
	}

	public void Start()	// INITIALIZING VARIABLES
	{
		playerRotation.transform.localPosition = new Vector3 (0, 0, 0);
		playerRotation.transform.localEulerAngles = new Vector3(0,0,0);
		// Disabling runs through Invoke, so it happens after Start returns rather than inside it.
		Invoke("Disabling", 0.01f);
		patrolPointIndex = 0;
		timeToWaitBeforeNextMove = -1;
		
		// The walk sound plays now and again 2.7 s later, each time only if the "SoundOn" pref is
		// exactly "True".
		Invoke("PlayWalkAudio1",2.7f);
		if(PlayerPrefs.GetString("SoundOn") == "True")
		GetComponent<AudioSource>().PlayOneShot(playerWalkSound,1);
	}

	public void PlayWalkAudio1()
	{
		print("PlayWalkAudio1");
		if(PlayerPrefs.GetString("SoundOn") == "True")
		GetComponent<AudioSource>().PlayOneShot(playerWalkSound,1);
	}

	public void Disabling()
	{
		// Find throws if no active object has this name.
		GameObject.Find("Third Person Control").transform.position = new Vector3(36.41f,-0.064f,75.768f);
		fakeHorse.SetActive(true);
		FireButton.SetActive(false);
		PlayerRelativeCont.enabled = false;
		GameControllerScript.enabled = false;
	}

	public Vector3 GetCurrentDestination()	// RETURNS PATROL POINTS
	{
		return patrolPoints[patrolPointIndex].position;
	}

	public void ChooseNextDestination()	// INCREMENTS PATROL POINTS
	{
		patrolPointIndex++;

		// Wraps to the first point, so patrolPoints must not be empty or GetCurrentDestination
		// throws.
		if (patrolPointIndex >= patrolPoints.GetLength(0))  // if last patrol point is reached, reset to first patrol point
		{
			patrolPointIndex = 0;
		}
	}

	public void UpdateMovingToNextPatrolPoint()	// MOVES AI FROM ONE VERTEX TO ANOTHER
	{
		Vector3 relative = GetCurrentDestination();
		transform.forward = (relative - transform.position);
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);

		// An arrival radius of 0.5 is wide enough: at speed 2 and 60 fps one step is about 0.033,
		// so the point cannot be stepped over.
		if ((GetCurrentDestination() - transform.position).magnitude < 0.5f)  // close to patrol point 
		{
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax); //Delay before next destination is selected
		}
	}

	public void UpdateWaitingForNextMove()		// ROTATES AI AT PATROL POINT TOWARDS NEXT PATROL POINT
	{
		// At index 2 it turns slowly (factor 0.5) back toward point 0. Any other index needs point
		// index+1 to exist.
		if(patrolPointIndex == 2)
		{
		transform.rotation = Quaternion.Slerp(transform.rotation, 
		                                         Quaternion.LookRotation(patrolPoints[0].position - transform.position), 
		                                         Time.deltaTime * 0.5f);

		}
		else
		{
		transform.rotation = Quaternion.Slerp(transform.rotation, 
		                                         Quaternion.LookRotation(patrolPoints[patrolPointIndex + 1].position - transform.position), 
		                                         Time.deltaTime * 20f);

		rotatePlane = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
		transform.eulerAngles = rotatePlane;
		}

		timeToWaitBeforeNextMove -= Time.deltaTime;
		// Leaves once less than 1 s remains, so a 2-5 s delay gives about 1-4 s of turning.
		if (timeToWaitBeforeNextMove < 1)
		{
			ChooseNextDestination();	// CHANGES PATROL POINT
		}
	}

	public void Update()	// FUNCTION DETERMINES WHICH ANIMATION TO PLAY BASED ON POINT
	{
		// Walks while no wait runs (Start's -1, or below the wait's last second), else waits.
		if (timeToWaitBeforeNextMove < 1)
			UpdateMovingToNextPatrolPoint();
		else
			UpdateWaitingForNextMove();

		// Index 0 walks. Index 1 crossfades into the crouch over 1 s and hands over about one
		// second later.
		if(patrolPointIndex == 0)
		{
			patrolWalkSpeed = 2;
			player.GetComponent<Animation>().Play("walk", PlayMode.StopAll);
		}
		else if(patrolPointIndex == 1)
		{
			patrolWalkSpeed = 2;
			player.GetComponent<Animation>().CrossFade("crouchBow", 1, PlayMode.StopAll);
			Invoke("DisableScript", 1);
		}
	}

	public void LateUpdate()
	{
		transform.position = new Vector3(
			transform.position.x,
			transform.position.y,
			transform.position.z);
	}

	/// <summary>
	/// Activates the next waypoint set, then turns this component off so Update stops driving the
	/// player animation.
	/// </summary>
	public void DisableScript()
	{
		nextWaypoints.SetActive(true);
		((PatrolBehaviorNext)transform.GetComponent(typeof(PatrolBehaviorNext))).enabled = false;
	}
}
