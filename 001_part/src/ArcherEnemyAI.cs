/*
 * Drives a stationary archer enemy that turns to face the player and shoots at it. Each frame it
 * keeps the first attack clip cycling on a high layer and turns the enemy about the vertical axis
 * toward the object named "Player". It spawns one enemy arrow per cycle once the clip passes about
 * 87% of its length. A shot clears fireBow and schedules fireBowTrue 1.5 s later, which for
 * certain GameObject names hands control to a movement or patrol component and disables this one.
 * When the shared controller.MAX_HEALTH reaches zero the archer idles instead. Start must run
 * before Attack, because it caches the player and the transform that Attack uses.
 */
using UnityEngine;
[System.Serializable]
public class ArcherEnemyAI : MonoBehaviour {
		
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim1;
	public AnimationClip attackAnim2;
	public AnimationClip attackAnim3;
	public AnimationClip idleAnim;
	public GameObject arrowPrefab;
	
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	
	public Transform model;
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
	
	private float tempspeed;
	public float localSpeed = 5.0f;
	private bool isZombieHit;
	private bool isZombieRun;
	public static bool isZombieHitPlayer;
	public bool isDrawBloodTexture;
	/// <summary>
	/// Toggled on every shot, so shots alternate between aiming straight and aiming 3 degrees off.
	/// </summary>
	public bool  isAim;
	public Texture bloodTexture;
	private float time;
	private float alpha;
	private bool isShooting = true;
	
	private int currentArrow;
	private Vector3[] arrowsQuiverPosition;
	private Vector3[] arrowsQuiverRotation;
 	
	public  Transform[] arrows;
	public  Transform quiver;
	private bool arrowGrabbed;
	
	public Vector3 tempArrowPos;
	public Vector3 tempArrowRot;		
	public Transform rightHand;
	
	public stickTo stickToScript;
	public GameObject findStickToScript;
	public GameObject arrowEnemy;
	public GameObject arrowEnemyPrefab;
	
	public GameObject arrowEnemyhand;
	public GameObject mycamera;
	public GameObject fireButton;
	public GameObject mainCamera;
	
	/// <summary>
	/// Gates the shot in Attack: while true, the next pass beyond 87% of the clip fires. It stays
	/// false from that shot until fireBowTrue runs.
	/// </summary>
	public  bool fireBow;
	public AudioClip walkSound;
	public bool isWalkSound = true;
	
	private float damage = 0.5f;
	// Use this for initialization
	
	void Start () {
		
		fireBow = true;
		
		arrowEnemyhand.GetComponent<Renderer>().enabled = false;
		
		// Attack reads player every frame, so the scene needs an object named exactly "Player" by
		// the time Start runs.
		player = GameObject.Find("Player").transform;
		tempspeed = localSpeed;
		if (!_me) 
			_me = transform;
		
		// The attack clips play once per Play call, so Attack rewinds clip 1 itself. Idle is the
		// only clip that loops on its own.
		model.GetComponent<Animation>()[moveAnim.name].wrapMode=WrapMode.Once;
		model.GetComponent<Animation>()[attackAnim1.name].wrapMode=WrapMode.Once;
		model.GetComponent<Animation>()[attackAnim2.name].wrapMode=WrapMode.Once;
		model.GetComponent<Animation>()[attackAnim3.name].wrapMode=WrapMode.Once;
		model.GetComponent<Animation>()[idleAnim.name].wrapMode=WrapMode.Loop;
		
		arrowsQuiverPosition = new Vector3[arrows.Length];	
		arrowsQuiverRotation = new Vector3[arrows.Length];
		
		
		for ( int loop = 0 ; loop < arrows.Length ; loop++)
		{			
			// Stores each arrow's local quiver pose at the same index as in arrows. The layer
			// assignments below sit inside this loop, so they only run when arrows is non-empty.
			arrowsQuiverPosition[loop] = arrows[loop].localPosition;
			arrowsQuiverRotation[loop] = arrows[loop].localRotation.eulerAngles;
			
			model.GetComponent<Animation>()[attackAnim1.name].layer=100;
			
			model.GetComponent<Animation>()[attackAnim2.name].layer=101;
			
			model.GetComponent<Animation>()[attackAnim3.name].layer=102;
			
			 
		}
	}
	
	void isWalkSoundTrue()
	{
		isWalkSound=true;
		
	}
	
	void Update (){
		
		// A footstep plays only when the SoundOn preference is the string "True", the move clip is
		// playing on this object's Animation and the fire clip is not. isWalkSound then stays
		// false for 0.3 s, so at most one step sound starts per 0.3 s.
		if(PlayerPrefs.GetString("SoundOn")=="True")
		if(GetComponent<Animation>().IsPlaying(moveAnim.name) && ! GetComponent<Animation>().IsPlaying("Side_Bow_Load_And_Fire") && isWalkSound ==true && walkSound)
		{
			
			GetComponent<AudioSource>().PlayOneShot(walkSound,2.0f);
		   isWalkSound=false;
		   Invoke("isWalkSoundTrue",0.3f);
		}
		
		// controller.MAX_HEALTH is shared player health that the arrow scripts reduce. Once it
		// reaches zero, the archer stops its attack clip and idles.
		if(controller.MAX_HEALTH <= 0)
		{
			model.GetComponent<Animation>().Stop(attackAnim1.name);
			model.GetComponent<Animation>().Play(idleAnim.name);
		}
		else
			Attack();
			
		
	}
	
	
	public void Attack () {
		
		// The hand arrow shows while the draw is below 87% of the clip and is hidden from that
		// point on, in step with the release below.
		if(model.GetComponent<Animation>()[attackAnim1.name].normalizedTime >= 0.87f)
		arrowEnemyhand.GetComponent<Renderer>().enabled = false;
		else
		arrowEnemyhand.GetComponent<Renderer>().enabled = true;
		
	   // While a hit or fall clip plays, the archer neither shoots nor turns, but the hand arrow
	   // visibility above is still updated.
	   if( model.GetComponent<Animation>().IsPlaying("fallBack") ||  model.GetComponent<Animation>().IsPlaying("fallToFace") || model.GetComponent<Animation>().IsPlaying("hit1"))
		return;
		
		model.GetComponent<Animation>().Play(attackAnim1.name);
		
		model.GetComponent<Animation>()[attackAnim1.name].layer =100;
		
	    GameObject cloneArrow;
		
		// Fires once per cycle: fireBow goes false here and only fireBowTrue sets it back. With a
		// clip shorter than 1.5 s, some cycles pass the threshold without a shot.
		if(model.GetComponent<Animation>()[attackAnim1.name].normalizedTime > 0.872222f && fireBow==true)
		 {
			
			if(isAim ==true)
			{
				arrowPrefab=Instantiate(arrowEnemyPrefab,arrowEnemy.transform.position,arrowEnemy.transform.rotation) as GameObject;
				isAim=false;
			}
			else
			{
				cloneArrow=Instantiate(arrowEnemyPrefab,arrowEnemy.transform.position,arrowEnemy.transform.rotation*Quaternion.AngleAxis(3,Vector3.up)) as GameObject;
				isAim=true;
			}
			
			fireBow=false;
			Invoke("fireBowTrue",1.5f);
		}
		
		// The clip's wrap mode is Once, so past 98% it is wound back to the start by hand. This
		// keeps the draw-and-release cycle repeating.
		if(model.GetComponent<Animation>()[attackAnim1.name].normalizedTime > 0.98f)
		model.GetComponent<Animation>()[attackAnim1.name].normalizedTime = 0;
		
		// Slerp uses 9 × deltaTime as its fraction, so at 60 fps the archer closes about 15% of
		// the remaining angle each frame. The next line zeroes pitch and roll to keep it upright.
		_me.rotation = Quaternion.Slerp(_me.rotation,Quaternion.LookRotation(player.position - _me.position), Time.deltaTime*9);
		_me.eulerAngles = new Vector3(0,_me.eulerAngles.y,0);
		
		     isZombieRun = false;
	}
	
	public  void ZombieHitPlayer()
	{
		// The integer Random.Range excludes its maximum, so rand is 0 or 1 and the two attack
		// sounds have even odds.
		int rand = Random.Range(0,2);
		
		if(rand ==0)
		GetComponent<AudioSource>().PlayOneShot(zombieAttack1,2);
		else
		GetComponent<AudioSource>().PlayOneShot(zombieAttack2,2);
		
		
		
		isZombieHit=false;
	}
	
	public  void ZombieRun()
	{
	}
	
	public void PlayerHit()
	{
		GetComponent<AudioSource>().PlayOneShot(playerHit1,2);
	}  	
	
	public  void ForDrawingBloodTexture()
	{
		 isDrawBloodTexture=false;
		
	}
	
	public void EnemyCamera()
	{
		// Switches to the enemy's own camera and hides the fire button. CameraChange switches all
		// three objects back.
		if(mycamera)
		{
			mycamera.SetActive(true);
			fireButton.SetActive(false);
			
			mainCamera.SetActive(false);
			
		}
		
		
	}
	
	public void CameraChange()
	{
		mycamera.SetActive(false);
		fireButton.SetActive(true);
		mainCamera.SetActive(true);
		
	}
	
	void fireBowTrue() {
	
	// Runs 1.5 s after a shot. For each archer name listed below it enables that archer's own
	// movement script and disables this AI. Archers with other names keep shooting, because
	// fireBow is re-armed at the end.
	if(gameObject.name == "EnemyArcher1a")
	{
		(gameObject.GetComponent(typeof(Translate1)) as Translate1).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
		
	if(gameObject.name == "EnemyArcher3c")
	{
		(gameObject.GetComponent(typeof(Translate3)) as Translate3).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
	if(gameObject.name == "EnemyArcher4d")
	{
		(gameObject.GetComponent(typeof(Translate4)) as Translate4).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
	if(gameObject.name == "EnemyArcher8h")
	{
		(gameObject.GetComponent(typeof(Translate8)) as Translate8).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
	
	if(gameObject.name == "EnemyArcher9i")
	{
		(gameObject.GetComponent(typeof(Translate9)) as Translate9).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
	
	if(gameObject.name == "EnemyArcher1q7")
	{
		(gameObject.GetComponent(typeof(Translate17)) as Translate17).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
	
	if(gameObject.name == "EnemyArcher1r8")
	{
		(gameObject.GetComponent(typeof(Translate18)) as Translate18).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
	
	if(gameObject.name == "EnemyArcher1s9")
	{
		(gameObject.GetComponent(typeof(Translate19)) as Translate19).enabled=true;
	   (gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;

	}
	
	
	// These four names start a run or combat-walk clip with PlayMode.StopAll, stopping the
	// archer's other clips, before PatrolBehaviornew takes over.
	if(gameObject.name == "EnemyArcher6f")
	{
		gameObject.GetComponent<Animation>().Play("ARCH_Run",PlayMode.StopAll);
		(gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;
	   	(gameObject.GetComponent(typeof(PatrolBehaviornew)) as PatrolBehaviornew).enabled=true;

	}
	
	if(gameObject.name == "EnemyArcher20" )
	{
		gameObject.GetComponent<Animation>().Play("ARCH_Run",PlayMode.StopAll);
		(gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;
	   	(gameObject.GetComponent(typeof(PatrolBehaviornew)) as PatrolBehaviornew).enabled=true;

	}
	
	if(gameObject.name == "EnemyArcher24")
	{
		gameObject.GetComponent<Animation>().Play("ARCH_Run",PlayMode.StopAll);
		(gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;
	   (gameObject.GetComponent(typeof(PatrolBehaviornew)) as PatrolBehaviornew).enabled=true;

	}
	
	if(gameObject.name == "EnemyArcher23")
	{
		gameObject.GetComponent<Animation>().Play("ARCH_Walk_Combat",PlayMode.StopAll);
		(gameObject.GetComponent(typeof(ArcherEnemyAI)) as ArcherEnemyAI).enabled=false;
		(gameObject.GetComponent(typeof(PatrolBehaviornew)) as PatrolBehaviornew).enabled=true;

	}
	
	// Re-arms the next shot. For the archers disabled above, this only matters if the script is
	// enabled again.
	fireBow=true;
	}

}
