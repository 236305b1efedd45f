/*
 * Moves a launched arrow through its own gravity step instead of Rigidbody physics, sticks it into
 * objects marked ArrowEmbedable and records what it hit in PlayerPrefs. Fire must run after the
 * arrow is placed and turned, because it builds the launch velocity from the arrow's current
 * forward and up axes. Update moves the arrow each frame. FixedUpdate linecasts over the distance
 * covered since the last physics step, and OnTriggerEnter stops the arrow, parents it to the
 * target's root and schedules its destruction. A "CheckPoint5" preference of "no" turns the flame
 * off and shortens the arrow's life after a hit.
 */
using UnityEngine;

namespace firearrows{
public class ArrowLogic : MonoBehaviour
{
	/// <summary>
	/// When false, or when CheckPoint5 is "no", Start turns the "Flame" child off.
	/// </summary>
	public bool useFlame= true;
	public GameObject prefebBlood;
	GameObject bloodEffectEnemy;
	/// <summary>
	/// Passed to Destroy in Start as the arrow's lifetime in seconds.
	/// </summary>
	public float arrowLifetime = 10.0f;
	/// <summary>
	/// Delay before FlameOut destroys a non-boom arrow.
	/// </summary>
	public float flameLifetime = 3.0f;
	/// <summary>
	/// Only when this is true does a hit send hitCallback to the struck object.
	/// </summary>
	public bool useHitCallback = false;
	/// <summary>
	/// Set on the first trigger from anything but the launcher. From then on Update grows each
	/// flame emitter's maxSize by 0.01 every frame, so 100 frames add 1.0 whatever the frame rate.
	/// </summary>
	bool isTriger = false;
		bool isParent = true;
	
	/// <summary>
	/// A method name for SendMessage. It is sent only if it is non-blank after trimming and the
	/// struck object carries ArrowTargetable.
	/// </summary>
	public string hitCallback;
	
	public bool boomArrow = false;
	public bool boomOnFlameout = true;
	public bool boomPhysics = false;
	/// <summary>
	/// Used by Boom both as the OverlapSphere radius and as the falloff radius of
	/// AddExplosionForce.
	/// </summary>
	public float boomPhysicsRadius = 5.0f;
	public float boomPhysicsPower = 10.0f;
	
	public GameObject explosion;
	public AudioClip thunkSound;
	public AudioClip explosionSound;
	/// <summary>
	/// Stays false until EnablePlaySound runs. It gates only the explosion sound; the thunk sound
	/// depends on the MusicOn preference instead.
	/// </summary>
	bool playSound = false;
	
	/// <summary>
	/// Compared with the instance ID of each trigger's GameObject, so the arrow ignores its own
	/// launcher.
	/// </summary>
	int instanceIdOfLauncher = 0;
	
	// movement
	bool moving = false;
	/// <summary>
	/// Stays zero until Fire, so an arrow that was never fired never moves.
	/// </summary>
	Vector3 gravity = Vector3.zero;
	Vector3 velocity = Vector3.zero;
	/// <summary>
	/// Start point of the next FixedUpdate linecast.
	/// </summary>
	Vector3 lastPos = Vector3.zero;
	
	GameObject explosionInstance;
	
	void Start()
	{
		// Without this, the first linecast would start at the world origin.
		lastPos = transform.position;
		
		Destroy(gameObject, arrowLifetime);
		// The arrow needs a child named "Flame", because FindChild returning null would throw
		// here.
		if (!useFlame || PlayerPrefs.GetString ("CheckPoint5") =="no") {
			transform.FindChild("Flame").gameObject.SetActive(false);
		}
	}
	
	public void Fire(float force, float angle, Vector3 target)
	{
		// rotate to launch angle
		Vector3 direction = target - transform.position;
		float distance = direction.magnitude;
		Vector3 directionNormal = direction/distance;
		
		directionNormal = new Vector3(0, Mathf.Sin(angle), Mathf.Cos(angle));
		
		// The angle is in radians and tilts forward toward up. Example: force 20 at 0.5 rad gives
		// about 17.55 along forward and 9.59 along up.
		directionNormal = transform.forward * Mathf.Cos(angle);
		directionNormal += transform.up * Mathf.Sin(angle);
		
		
		velocity = directionNormal*force;
		// A fixed downward 9.81 in world space, independent of the project's Physics.gravity
		// setting.
		gravity = Vector3.up*(-9.81f);
		
		moving = true;
	}
	
	void Update()
	{
		if (isTriger)
		{
			transform.FindChild("Flame/InnerCore").GetComponent<ParticleEmitter>().maxSize += 0.01f;
			transform.FindChild("Flame/OuterCore").GetComponent<ParticleEmitter>().maxSize += 0.01f;
			transform.FindChild("Flame/Smoke").GetComponent<ParticleEmitter>().maxSize += 0.01f;
		}
		// simulate physics
		if (moving)
		{
			// Velocity is updated before it is used, so each step moves with the new velocity. At
			// 60 fps the arrow gains about 0.1635 of downward speed per frame.
			velocity += gravity*Time.deltaTime;
			Vector3 velocityTimeStep = velocity*Time.deltaTime;
			
			// Looking at the next position before moving keeps the tip pointed along the path.
			transform.LookAt(transform.position + velocityTimeStep);
			transform.position += velocityTimeStep;
		}
		else if (transform.FindChild("Flame") && transform.parent != null)
		{
		}
	}
	
	void FixedUpdate()
	{
		if (moving)
		{
			RaycastHit raycastHit;
			// Catches surfaces the arrow passed between physics steps.
			bool hit = Physics.Linecast(lastPos, transform.position, out raycastHit);
			
			if (hit)
			{
				// Check the collision for an embedable object
				if (raycastHit.collider.gameObject.GetComponent<ArrowEmbedable>() != null)
				{
					// Only moves the arrow onto the hit point. It keeps moving until
					// OnTriggerEnter clears the moving flag.
					transform.position = raycastHit.point;
				}
			}
			lastPos = transform.position;
		}
	}
	
	void OnTriggerEnter(Collider collision){
		// need to check that the arrow is not triggered by the object that launch it: its trigger
		// neither lights, embeds nor removes the arrow.
		if (instanceIdOfLauncher == collision.gameObject.GetInstanceID())
			return;
		// Set before the embed check, so the flame grows after any trigger other than the
		// launcher, whether or not the arrow sticks.
		isTriger = true;
		
		if (collision.gameObject.GetComponent<ArrowEmbedable>() != null)
		{
			// With the Rigidbody and collider gone, the arrow raises no further triggers.
			Destroy(GetComponent<Rigidbody>());
			Destroy(GetComponent<Collider>());
			
			moving = false;
			
			// after hit target, remove the collider from arrow and shaft
			Destroy(GetComponent<Collider>());
			// Needs a child named "Shaft" that has a collider.
			Destroy(transform.FindChild("Shaft").GetComponent<Collider>());
			if(collision.gameObject.tag == "EnemyArcher1") {
				PlayerPrefs.SetString("ArcherEnemyDeath","Death");
				PlayerPrefs.Save();
			}
			// ENVobj is written on every embed, "yes" or "no". The other flags are only ever set
			// to "yes" here.
			if(collision.gameObject.tag == "ObjE") {
				PlayerPrefs.SetString("ENVobj","yes");
				PlayerPrefs.Save();
			}else
			{
				PlayerPrefs.SetString("ENVobj","no");
				PlayerPrefs.Save();
			}
			if(collision.gameObject.tag == "Horse") {
				PlayerPrefs.SetString("Horse","yes");
				PlayerPrefs.Save();
			}
			if(collision.gameObject.tag == "Dog") {
				PlayerPrefs.SetString("Dog","yes");
				PlayerPrefs.Save();
			}
			if(collision.gameObject.tag == "practice") {
				PlayerPrefs.SetString("practice","yes");
				PlayerPrefs.Save();
			}
			// play sound
			if (PlayerPrefs.GetString ("MusicOn") == "True")
			AudioSource.PlayClipAtPoint(thunkSound, transform.position,20);
			
			// attach it to the target
			transform.parent = collision.transform.root;
			
			// check if we have a dispatch method
			if (useHitCallback)
			{
				// ArrowTargetable must sit on the exact object hit, not just its root.
				if (hitCallback != null && hitCallback.Trim().Length > 0 && collision.gameObject.GetComponent<ArrowTargetable>() != null)
				{
					collision.gameObject.SendMessage(hitCallback);
				}
			}
		}
		// Runs on any trigger entry but the launcher's, not only when the arrow embeds. Each call
		// resets the destroy timer, to 0.5 s or 100 s.
		if (PlayerPrefs.GetString ("CheckPoint5") == "no") {
				if (collision.gameObject.tag != "practice") {
					Destroy (gameObject, 0.5f);
				} else {
						
				}
	
		} else {
			// With the flame on, a stuck arrow's particles drift upward in world space.
			transform.FindChild("Flame/InnerCore").GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0,1.75f,0);
			transform.FindChild("Flame/OuterCore").GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0,1,0);
			transform.FindChild("Flame/Smoke").GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0,1,0);
			Destroy (gameObject,100);
		}
	}
	
	void Boom()
	{
		// instantiate the explosion
		explosionInstance = (GameObject)Instantiate(explosion, transform.position, Quaternion.identity);
		
		// Parented to the arrow, so the explosion is removed along with it 1.5 s later.
		explosionInstance.transform.parent = transform;
		
		// play sound
		if (playSound)
		{
			AudioSource.PlayClipAtPoint(explosionSound, transform.position);
		}
		
		// make physics explosion if active
		if (boomPhysics)
		{
			Collider[] cols = Physics.OverlapSphere (this.transform.position, boomPhysicsRadius);
			foreach (Collider col in cols)
			{
				// Only colliders that have a Rigidbody are pushed, with an upward modifier of 1.0.
				if (col && col.GetComponent<Rigidbody>())
				{
					col.GetComponent<Rigidbody>().AddExplosionForce(boomPhysicsPower, transform.position, boomPhysicsRadius, 1.0f);
				}
			}
		}
		
		Destroy(gameObject, 1.5f);
	}
	
	/// <summary>
	/// Stops emission on every ParticleEmitter in the arrow and its children. It then explodes a
	/// boom arrow or destroys the arrow after flameLifetime.
	/// </summary>
	void FlameOut()
	{
		// disable flame particles
		ParticleEmitter[] emitters = GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter emitter in emitters)
		{
			emitter.emit = false;
		}
		
		// boom arrow from midair flameout
		if (boomArrow)
		{
			Boom();
		}
        else
        {
		Destroy(this.gameObject, flameLifetime);
        }
	}
	
	// allows the arrow to play the explosion sound
	
	public void EnablePlaySound()
	{
		// Lets Boom play explosionSound.
		playSound = true;
	}
	
	public void SetInstanceIdOfLauncher(int id)
	{
		// Must be the ID of the launcher GameObject that holds the trigger collider, since
		// OnTriggerEnter compares it against collision.gameObject.
		instanceIdOfLauncher = id;
	}
}
}
