using UnityEngine;

/// <summary>
/// Patrol loop with two states, moving and waiting, that cycles through patrolPoints until a listed
/// archer is switched to ArcherEnemyAI.
/// </summary>
[System.Serializable]
public class PatrolBehaviornew : MonoBehaviour
{
	public Transform[] patrolPoints;
	public float ActivationDist = 2;
	public float patrolWalkSpeed = 2;		// Patrol speed for the Medieval models
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2;
	public float delayAtPatrolPointMax = 5;
	private PatrolBehaviorState patrolBehaviorState;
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
	/// <summary>
	/// Static, so every instance shares one flag, and each instance's Start sets it back to true.
	/// </summary>
	[System.NonSerialized]
	public static bool isSwitch;
	
	
	
	public void Start()
	{
		isSwitch = true;
		PlayRandomWalkAnimation();
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1;
	}

	public void animalSoundSet()
	{
		GetComponent<AudioSource>().enabled = false;
		// Together with animalSoundSet1 this keeps the AudioSource off for 5 s and on for 2 s,
		// repeating for as long as the object lives.
		Invoke("animalSoundSet1",5f);
	}

	public void animalSoundSet1()
	{
		GetComponent<AudioSource>().enabled = true;
		Invoke("animalSoundSet",2f);
	}

	public void PlayRandomWalkAnimation()	// FUNCTION TO PLAY THE RUN ANIMATION
	{
		gameObject.GetComponent<Animation>().Stop("ARCH_Run");
		// patrolRunAnimation must be assigned and added to the Animation component, or the indexer
		// returns null and this line throws.
		gameObject.GetComponent<Animation>()[patrolRunAnimation.name].layer = 10;		// Runs the AI in the Forward Direction
		gameObject.GetComponent<Animation>().CrossFade(patrolRunAnimation.name, 0.5f, PlayMode.StopAll);
	}

	public void PlayRandomIdleAnimation()
	{
		gameObject.GetComponent<Animation>()["ARCH_Run"].layer = 11;
		gameObject.GetComponent<Animation>().CrossFade("ARCH_Run", 0.5f, PlayMode.StopAll);
	}

	public Vector3 GetCurrentDestination()	// RETURNS PATROL POINTS
	{
		return patrolPoints[patrolPointIndex].position;
	}

	public void ChooseNextDestination()	// INCREMENTS PATROL POINTS
	{
		patrolPointIndex++;

		// Wraps to the first point and restarts the run clip, so patrolPoints must not be empty.
		if (patrolPointIndex >= patrolPoints.GetLength(0))  // if last patrol point is reached, reset to first patrol point
		{
			PlayRandomWalkAnimation();
			patrolPointIndex = 0;
		}
		
	}

	public void UpdateMovingToNextPatrolPoint()	// MOVES AI FROM ONE VERTEX TO ANOTHER
	{
		Vector3 relative = GetCurrentDestination();
		transform.forward = (relative - transform.position);
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);

		// Arrival uses a 0.5 radius. Vertical offset counts too, because the distance is taken in
		// 3D.
		if ((GetCurrentDestination() - transform.position).magnitude < 0.5f)  // close to patrol point 
		{
			timeToWaitBeforeNextMove = Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax); //Delay before next destination is selected
			patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
		}
	}

	public void UpdateWaitingForNextMove()		// WAITS AT PATROL POINT BEFORE MOVING TO THE NEXT ONE
	{
		// Runs on every frame of the wait, not just once on arrival.
		PlayRandomIdleAnimation();	// CHANGES IDLE ANIMATIONS

		timeToWaitBeforeNextMove -= Time.deltaTime;
		// The wait ends once less than 1 s remains, so a 2-5 s delay gives roughly 1-4 s of
		// waiting.
		if (timeToWaitBeforeNextMove < 1)
		{
			//Start walk towards next patrol point
			ChooseNextDestination();	// CHANGES PATROL POINT
			PlayRandomWalkAnimation();
			patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		}
	}

	public void Update()	// UPDATES AI BASED ON ITS STATE
	{
		switch (patrolBehaviorState)	// TAKES ACTIONS BASED ON STATE
		{		
		case PatrolBehaviorState.MovingToNextPatrolPoint :
			UpdateMovingToNextPatrolPoint(); 
			break;
		case PatrolBehaviorState.WaitingForNextMove :
			UpdateWaitingForNextMove(); 
			break;
		}
	}

	public void LateUpdate()	// SCHEDULES THE SWITCH TO THE ARCHER AI FOR SELECTED ARCHERS
	{
		// Only one listed archer can claim the shared flag at a time. ScriptSwitch reopens it 4 s
		// later, so the listed archers switch one after another.
		if(isSwitch)
		if(gameObject.name == "EnemyArcher6f" ||
		   gameObject.name == "EnemyArcher20" ||
		   gameObject.name == "EnemyArcher24" ||
		   gameObject.name == "EnemyArcher23")
		{
			print("..............inside switch" + gameObject.name);
			Invoke("ScriptSwitch",4f);
			isSwitch = false;
		}
	}

	public void ScriptSwitch()
	{
		// The object must carry an ArcherEnemyAI component, or the cast yields null and setting
		// enabled throws.
		if(gameObject.name == "EnemyArcher6f" ||
		   gameObject.name == "EnemyArcher20" ||
		   gameObject.name == "EnemyArcher24" ||
		   gameObject.name == "EnemyArcher23")
		{
			isSwitch = true;
			print("..............inside if" + gameObject.name);
			((ArcherEnemyAI)gameObject.GetComponent(typeof(ArcherEnemyAI))).enabled = true;
			((PatrolBehaviornew)gameObject.GetComponent(typeof(PatrolBehaviornew))).enabled = false;
		}
	}
}
