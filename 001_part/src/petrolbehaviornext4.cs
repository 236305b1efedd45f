/*
 * Moves an object around a looping list of waypoints while a shared countdown switches horse and
 * rider between a rearing pose and a running pose. Start chains timed sound calls and resets the
 * countdown. Each Update picks the animation from the countdown, then runs one of two patrol
 * states: move toward a point, or wait and then pick the next point. Once the countdown is
 * negative, every frame queues MissionComplete eight seconds later.
 */
using UnityEngine;
using System;

[System.Serializable]
public class petrolbehaviornext4 : MonoBehaviour {

	public Transform[] patrolPoints ;
	public float patrolWalkSpeed = 5.0f;
	public AnimationClip patrolRunAnimation;
	public float delayAtPatrolPointMin = 2.0f;
	public float delayAtPatrolPointMax = 5.0f;

	/// <summary>
	/// Chooses which of the two per-frame updaters runs; each updater flips it when a point is
	/// reached or a wait ends.
	/// </summary>
	private PatrolBehaviorState2 patrolBehaviorState;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;
	private Vector3 rotatePlane ;
    public Transform horseSpine;
	public GameObject player;

	public AnimationClip playerwalk;
	public AnimationClip horserun;
	public static bool jump;
	public AnimationClip HorseJumpAnim;
	public AnimationClip PlayerJumpAnim;

	public GameObject horse1;
	public GameObject horse2;
	

	public AnimationClip GetOn;

	public Transform  horse ;
	public Transform  archer ;
	public bool crossedidle;

	public Transform cameraPivotParent;

	private float SW = Screen.width;
	private float SH = Screen.height;

	public bool isQuit = false;
	public Texture texQuit;
	public GUISkin skin;
	private int touchcount;
	/// <summary>
	/// Static, so one countdown is shared by every instance; Start sets it to 2 seconds.
	/// </summary>
	public static float myTimer;
	private String textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	public AudioClip horseTwoLegsSound;
	public AudioClip horseRunSound;
	public GameController GameControllerScript;
	
	public GameObject mainCamera;
	
	public void PlayRandomWalkAnimation(){
		
	}


	public void Start (){
		
		if(PlayerPrefs.GetString("SoundOn")== "True")
		GetComponent<AudioSource>().PlayOneShot (horseTwoLegsSound ,2);
		// Scheduled whether or not sound is on, so the sound chain keeps running silently.
		Invoke("HorseTwoLegsSound",1);

		minutes = 0;
		seconds = 0;
		fraction = 0;

		myTimer = 2;
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState2.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1.0f;
		crossedidle =false;

	}
	
	public Vector3 GetCurrentDestination(){
		// Throws if patrolPoints is empty.
		return patrolPoints[patrolPointIndex].position;
	}
	
	public void HorseTwoLegsSound(){
		
		if(PlayerPrefs.GetString("SoundOn")== "True")
			GetComponent<AudioSource>().PlayOneShot (horseTwoLegsSound ,2);
		Invoke("HorseRunSound",1);

	}
	
	public void HorseRunSound(){
		
		if(PlayerPrefs.GetString("SoundOn")== "True")
		GetComponent<AudioSource>().PlayOneShot (horseRunSound ,2);
		// Reschedules itself, so the run sound repeats every 4 seconds with no stop condition
		// here.
		Invoke("HorseRunSound",4);

	}


	public void ChooseNextDestination(){
		patrolPointIndex++;
		

		// Wraps to the first point, so with 3 points the index goes 0, 1, 2, 0.
		if (patrolPointIndex >= patrolPoints.GetLength(0)){
			patrolPointIndex = 0;
		}
		
	}

	public void UpdateMovingToNextPatrolPoint(){
		Vector3 currentDestination = GetCurrentDestination();

		// Faces the destination first so Translate, which moves in local space, steps straight
		// toward it.
		transform.forward = currentDestination - transform.position;

		transform.Translate (Vector3.forward* patrolWalkSpeed* Time.deltaTime);
		

		// With speed 5 at 60 fps a step is about 0.083 units, well inside the 0.5 arrival radius.
		if ((GetCurrentDestination()-transform.position).magnitude < 0.5f){
			timeToWaitBeforeNextMove =  UnityEngine.Random.Range (delayAtPatrolPointMin,delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState2.WaitingForNextMove;
			
		}
	}

	public void UpdateWaitingForNextMove(){
		timeToWaitBeforeNextMove -=  Time.deltaTime;

		

		// The wait ends with under 1 second left, so a drawn delay of 3.5 gives a pause of about
		// 2.5 seconds.
		if (timeToWaitBeforeNextMove < 1){
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState2.MovingToNextPatrolPoint;
			
		}
	}
	
	
	public void Update () {

		myTimer -=  Time.deltaTime;

		if(  myTimer > 0) {
			horse.GetComponent<Animation>().Play ("horseTwoLegs",PlayMode.StopAll);
			player.GetComponent<Animation>().CrossFade ("archerHorseTwoLegs",0.5f,PlayMode.StopAll);
			
			}
			
		// At exactly 0 neither branch runs, leaving the previous animations for that frame.
		if (myTimer < 0){
			
			patrolWalkSpeed = 5;
			
			player.GetComponent<Animation>().CrossFade ("runHorse",0.5f,PlayMode.StopAll);
			horse.GetComponent<Animation>().Play ("horseRun",PlayMode.StopAll);
			// Queued every frame while negative, so from eight seconds on MissionComplete fires
			// every frame.
			Invoke("MissionComplete", 8);
			}
		
		
	GetComponent<Rigidbody>().useGravity =true;
		

		
		if(patrolBehaviorState == PatrolBehaviorState2.MovingToNextPatrolPoint){
			UpdateMovingToNextPatrolPoint();
		}else if (patrolBehaviorState == PatrolBehaviorState2.WaitingForNextMove){
			
			UpdateWaitingForNextMove();
			
		}

		// Static flag for other scripts to set; while it is true, both objects are found by name
		// every frame.
		if(jump)
		{
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade (HorseJumpAnim.name,0.5f,PlayMode.StopAll );
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade (PlayerJumpAnim.name,0.5f,PlayMode.StopAll );
		}
		
		
	}

	public void LateUpdate()
	{
		transform.position = new Vector3(transform.position.x , transform.position.y , transform.position.z);
	}


	public void DisableScript()
	{
		print("Disable");

	}
	
	public void MissionComplete()
	{
		print("here");
		
		// Set before enabling the controller, so the flag is already set when the controller
		// becomes enabled.
		GameController.missionComplete = true;
		GameControllerScript.enabled = true;
		mainCamera.SetActive (true);
		
	}
	

}
