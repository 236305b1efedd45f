/*
 * Moves and animates a player body that has a CharacterController, using on-screen joysticks or,
 * in the Windows editor, the keyboard axes. Start resets the shared static flags, places the body
 * at "PlayerSpawn" and gives clip layers on "ArcherPlayer". Each frame, Update reads static
 * weapon, horse and fire flags on FireButton, shows the matching weapon objects and parents the
 * archer to the horse or the camera pivot. It then turns the body, picks a movement branch from
 * the joystick magnitudes and calls a Run or walk helper that cross-fades clips on "ArcherPlayer"
 * and "horseSaddle". Last, it applies gravity and moves. While moving, myTimer counts down from 3
 * and switches walking to running once it drops below zero.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerRelativeControl : MonoBehaviour
{
	/// <summary>
	/// Outside the Windows editor, its position gives the move direction and picks the branch.
	/// OnEndGame disables it.
	/// </summary>
	public Joystick moveJoystick;

	/// <summary>
	/// Its position is scaled by rotationSpeed and deltaTime, then turns the body (x) and pitches
	/// cameraPivot (y).
	/// </summary>
	public Joystick rotateJoystick;

	public FireButton Fire_Button;

	/// <summary>
	/// Counts crouch presses from either side. On the second press both arrows are shown again and
	/// the count goes back to 0.
	/// </summary>
	public int countPos;

	public Animation animchek;

	/// <summary>
	/// Update cross-fades to the idle clip while this is true. idlesetfunc clears it 0.005 s after
	/// that cross-fade.
	/// </summary>
	[NonSerialized]
	public static bool idleset;

	/// <summary>
	/// Set by the crouch methods and cleared 3.5 s later. While it is true, Update takes the
	/// sideways branch even with no stick input.
	/// </summary>
	[NonSerialized]
	public static bool isCrouch;

	/// <summary>
	/// Set by LeftCrouch and cleared by RightCrouch. When true, the sideways branch calls RunLeft
	/// or RunLeftWithHorse whatever the stick's x sign.
	/// </summary>
	[NonSerialized]
	public static bool isLeft;

	[NonSerialized]
	public static bool controller1;

	/// <summary>
	/// Update sets this to true in every movement branch. Start resets it.
	/// </summary>
	[NonSerialized]
	public static bool camAdjust;

	[NonSerialized]
	public static bool setplayidlenow;

	public Transform cameraPivot;

	public GameObject LeftArrow;

	public GameObject RightArrow;

	public GameObject Touchpad;

	/// <summary>
	/// The hit clip plays only while this is true, and Update clears it after playing. Each time it
	/// is set again, one hit reaction plays.
	/// </summary>
	[NonSerialized]
	public static bool check;

	/// <summary>
	/// Walking moves at this speed and running at 1.5 times it, both forward and backward. The
	/// direction is normalized first, so stick deflection does not change speed.
	/// </summary>
	public float forwardSpeed = 1f;

	public float backwardSpeed = 1f;

	public float sidestepSpeed = 1f;

	/// <summary>
	/// Only used while airborne. The camera pivot's z target becomes -jumpSpeed * 0.25, which is -2
	/// with the default of 8.
	/// </summary>
	public float jumpSpeed = 8f;

	/// <summary>
	/// Scales the horizontal x and z of the move while not grounded. With 0.25, a walk of
	/// forwardSpeed 1 becomes 0.25 units per second.
	/// </summary>
	public float inAirMultiplier = 0.25f;

	/// <summary>
	/// Degrees per second at full stick. Example at deltaTime 0.02: a stick x of 0.5 turns the body
	/// 0.5 * 50 * 0.02 = 0.5 degrees.
	/// </summary>
	public Vector2 rotationSpeed = new Vector2(50f, 25f);

	public Vector2 absJoyPos;

	private Transform thisTransform;

	private CharacterController character;

	/// <summary>
	/// SmoothDamp velocity state kept between frames, so the pivot's x and z easing stays
	/// continuous. Only x and z are used.
	/// </summary>
	private Vector3 cameraVelocity;

	/// <summary>
	/// Gathers gravity while airborne. It is added to the move each frame and reset to zero once
	/// grounded.
	/// </summary>
	private Vector3 velocity;

	public AnimationClip reverseShootAnim;

	public AnimationClip runPlayerWithoutWeaponForwAnim;

	public AnimationClip runPlayerWithSwordForwAnim;

	public AnimationClip runPlayerWithBowForwAnim;

	public AnimationClip runPlayerWithoutWeaponBackAnim;

	public AnimationClip runPlayerWithSwordBackAnim;

	public AnimationClip runPlayerWithBowBackAnim;

	public AnimationClip attackPlayerWithoutWeaponAnim1;

	public AnimationClip attackPlayerWithoutWeaponAnim2;

	public AnimationClip attackPlayerWithSwordAnim1;

	public AnimationClip attackPlayerWithSwordAnim2;

	public AnimationClip attackPlayerWithBowAnim;

	public AnimationClip runPlayerWithoutWeaponRightAnim;

	public AnimationClip runPlayerWithSwordRightAnim;

	public AnimationClip runPlayerWithBowRightAnim;

	public AnimationClip runPlayerWithoutWeaponLeftAnim;

	public AnimationClip runPlayerWithSwordLeftAnim;

	public AnimationClip runPlayerWithBowLeftAnim;

	public AnimationClip idlePlayerWithoutWeaponAnim;

	public AnimationClip idlePlayerWithSwordAnim;

	public AnimationClip idlePlayerWithBowAnim;

	public AnimationClip jumpPlayerWithoutWeaponAnim;

	public AnimationClip playerwalkAnim;

	public AnimationClip HorseGetOnAnim;

	public AnimationClip HorseGetOffAnim;

	public AnimationClip HorseIdleAnim;

	public AnimationClip HorseRunAnim;

	public AnimationClip HorseJumpAnim;

	public AnimationClip HorseLeftTurnAnim;

	public AnimationClip HorseRightTurnAnim;

	public AnimationClip HorseAttackWithBowAnim;

	public AnimationClip horsewalkAnim;

	public AnimationClip Horsetwolegjump;

	public AnimationClip PlayerGetOnAnim;

	public AnimationClip PlayerGetOffAnim;

	public AnimationClip PlayerIdleAnim;

	public AnimationClip PlayerRunAnim;

	public AnimationClip PlayerRunSwordAnim;

	public AnimationClip PlayerRunBowAnim;

	public AnimationClip PlayerJumpAnim;

	public AnimationClip PlayerLeftTurnAnim;

	public AnimationClip PlayerRightTurnAnim;

	public AnimationClip PlayerAttackWithBowAnim;

	public AnimationClip playertwoleghorseAnim;

	public AnimationClip runPlayerBackAnim;

	public AnimationClip runPlayerForwAnim;

	public AnimationClip runPlayerAimForwAnim;

	public AnimationClip runPlayerAimBackAnim;

	public AnimationClip runPlayerAimRightAnim;

	public AnimationClip runPlayerAimLeftAnim;

	public AnimationClip idlePlayerAnim;

	public AnimationClip shootFrontPlayerAnim;

	public AnimationClip deathAnim;

	public AudioClip FireSound;

	public bool startFireSound = true;

	public AudioClip walksoundclip;

	private Transform cameraHorsePosition;

	private Quaternion cameraHorseRotation;

	private Vector3 cameraArcherPosition;

	private Quaternion cameraArcherRotation;

	public GameObject sword;

	public GameObject bow;

	public GameObject quiver;

	/// <summary>
	/// When the horse is enabled, the archer is parented to this object's "Bip01/Bip01 Pelvis/Bip01
	/// Spine/Bip01 Spine1" child. PlayIdleAndHideHorse hides its "horseSaddle" child.
	/// </summary>
	public Transform horse;

	/// <summary>
	/// The archer's parent whenever the horse is not enabled. Update sets it again every frame.
	/// </summary>
	public Transform cameraPivotParent;

	public Transform archer;

	public GameObject mainCamera;

	/// <summary>
	/// The per-frame turn: the stick scaled by rotationSpeed and deltaTime. x is yaw in world space
	/// and y is pivot pitch.
	/// </summary>
	public Vector2 camRotation;

	private bool isEnabled;

	public bool moving;

	public Vector3 acceleration = Vector3.zero;

	/// <summary>
	/// Countdown in seconds. It starts at 3 and goes back to 3 whenever the stick is idle. Movement
	/// walks while it is above 0 and runs once it is below 0. At 60 fps of constant input it goes
	/// negative after about 180 frames. At exactly 0, neither speed branch runs and the direction
	/// keeps magnitude 1.
	/// </summary>
	[NonSerialized]
	public static float myTimer;

	/// <summary>
	/// minutes, seconds and fraction are derived from myTimer in OnGUI and formatted into textTime.
	/// </summary>
	private string textTime;

	private int minutes;

	private int seconds;

	private int fraction;

	/// <summary>
	/// Gate for the footstep sound. It closes when a step plays and reopens 1 s later.
	/// </summary>
	public bool allowWalkSound = true;

	/// <summary>
	/// Called every moving frame, but plays at most once per second. The gate closes even when
	/// "MusicOn" is not the string "True", so the cooldown runs either way. Invoke finds the reopen
	/// method by name, so renaming allowWalkSoundTrue silences later steps.
	/// </summary>
	public virtual void walksound()
	{
		if (allowWalkSound)
		{
			if (PlayerPrefs.GetString("MusicOn") == "True")
			{
				AudioSource.PlayClipAtPoint(walksoundclip, base.transform.position, 0.2f);
			}
			allowWalkSound = false;
			Invoke("allowWalkSoundTrue", 1f);
		}
	}

	public virtual void allowWalkSoundTrue()
	{
		allowWalkSound = true;
	}

	/// <summary>
	/// Static fields keep their values across scene loads, so every shared flag and the timer are
	/// set back here. Each clip field used below must be assigned, because its .name is read.
	/// </summary>
	public virtual void Start()
	{
		countPos = 0;
		isLeft = false;
		isCrouch = false;
		check = false;
		idleset = true;
		setplayidlenow = true;
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 3f;
		controller1 = false;
		camAdjust = false;
		startFireSound = true;
		// ClampForever keeps the death clip on its last frame instead of looping or resetting.
		deathAnim.wrapMode = WrapMode.ClampForever;
		thisTransform = (Transform)GetComponent(typeof(Transform));
		character = (CharacterController)GetComponent(typeof(CharacterController));
		// The spawn point is optional. If no object has that name, the body keeps its scene
		// position.
		GameObject gameObject = GameObject.Find("PlayerSpawn");
		if (gameObject)
		{
			thisTransform.position = gameObject.transform.position;
		}
		// In the legacy Animation component, higher layers win when blended. The reverse-shoot
		// clip's 201 ranks above every other layer set here, and above the hit (79) and death (80)
		// layers set in Update.
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[reverseShootAnim.name].layer = 201;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithoutWeaponForwAnim.name].layer = 21;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithSwordForwAnim.name].layer = 22;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithBowForwAnim.name].layer = 23;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithoutWeaponBackAnim.name].layer = 24;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithSwordBackAnim.name].layer = 25;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithBowBackAnim.name].layer = 26;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithSwordAnim1.name].layer = 29;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithSwordAnim2.name].layer = 30;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[attackPlayerWithBowAnim.name].layer = 31;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithoutWeaponRightAnim.name].layer = 32;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithSwordRightAnim.name].layer = 33;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithBowRightAnim.name].layer = 34;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithoutWeaponLeftAnim.name].layer = 35;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithSwordLeftAnim.name].layer = 36;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[runPlayerWithBowLeftAnim.name].layer = 37;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[idlePlayerWithoutWeaponAnim.name].layer = 38;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[idlePlayerWithSwordAnim.name].layer = 39;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[idlePlayerWithBowAnim.name].layer = 40;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[jumpPlayerWithoutWeaponAnim.name].layer = 41;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[playerwalkAnim.name].layer = 62;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[PlayerIdleAnim.name].layer = 52;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[PlayerRunSwordAnim.name].layer = 54;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[PlayerLeftTurnAnim.name].layer = 56;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[PlayerRightTurnAnim.name].layer = 57;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[PlayerJumpAnim.name].layer = 58;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()[PlayerAttackWithBowAnim.name].layer = 59;
		// Records the main camera's pose at start. cameraHorseRotation is reset to zero angles.
		cameraArcherPosition = Camera.main.transform.position;
		cameraArcherRotation = Camera.main.transform.rotation;
		cameraHorseRotation.eulerAngles = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Stops input and turns off this component, so Update and OnGUI no longer run.
	/// </summary>
	public virtual void OnEndGame()
	{
		moveJoystick.Disable();
		rotateJoystick.Disable();
		enabled = false;
	}

	public virtual void Update()
	{
		// Hides the left arrow once the count on controller reaches 5.
		if (controller.noOfDeath == 5)
		{
			LeftArrow.SetActive(false);
		}
		// When FireButton's health is used up, nothing else this frame runs: no turning, moving or
		// animation choice.
		if (FireButton.MAX_HEALTH <= 0)
		{
			return;
		}
		// The three checks run in order. If several flags are true, the last match wins: bow over
		// sword over none.
		if (FireButton.noWeaponSelected)
		{
			sword.gameObject.SetActive(false);
			bow.gameObject.SetActive(false);
			quiver.gameObject.SetActive(false);
		}
		if (FireButton.swordSelected)
		{
			sword.gameObject.SetActive(true);
			bow.gameObject.SetActive(false);
			quiver.gameObject.SetActive(false);
		}
		if (FireButton.bowSelected)
		{
			sword.gameObject.SetActive(false);
			bow.gameObject.SetActive(true);
			quiver.gameObject.SetActive(true);
		}
		// While mounted, the archer is parented to the horse's spine bone, and the camera's local
		// pose is fixed each frame. The get-on clip is cross-faded every frame that getOn is set.
		if (FireButton.enableHorse)
		{
			if (FireButton.getOn)
			{
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerGetOnAnim.name, 0.5f, PlayMode.StopAll);
			}
			archer.parent = horse.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1");
			mainCamera.transform.localPosition = new Vector3(0.8248644f, 1.478552f, -4.059288f);
			mainCamera.transform.localEulerAngles = new Vector3(3f, 0f, 0f);
		}
		else
		{
			// On foot, the archer goes back under cameraPivotParent. The camera pose is reset only
			// when sniper mode is off, so that mode keeps its own camera placement.
			archer.parent = cameraPivotParent;
			if (!GameController.isSnipper)
			{
				mainCamera.transform.localPosition = new Vector3(0.8248644f, 0.703126f, -2.907867f);
				mainCamera.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			}
		}
		// Turning happens only on the ground. Pitch is negated on the pivot, so stick y of -0.2 at
		// deltaTime 0.02 turns the pivot by +0.1 degrees about x.
		if (character.isGrounded)
		{
			camRotation = rotateJoystick.position;
			camRotation.x *= rotationSpeed.x;
			camRotation.y *= rotationSpeed.y;
			camRotation *= Time.deltaTime;
			thisTransform.Rotate(0f, camRotation.x, 0f, Space.World);
			cameraPivot.Rotate(0f - camRotation.y, 0f, 0f);
		}
		// While fire is selected, turning still happens above. Movement, camera-pivot easing and
		// jump clips are all skipped.
		if (FireButton.fireSelected)
		{
			return;
		}
		Vector3 vector;
		// The stick is put into world space, flattened, then normalized, giving magnitude 1 for
		// any deflection, or zero with no input.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			vector = thisTransform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical")));
		}
		else
		{
			vector = thisTransform.TransformDirection(new Vector3(moveJoystick.position.x, 0f, moveJoystick.position.y));
		}
		vector.y = 0f;
		vector.Normalize();
		Vector3 vector2 = Vector3.zero;
		// Holds the absolute stick deflections and only picks the branch, not the speed. In the
		// editor, x becomes 1 while A or D is held and y is |Vertical|.
		Vector2 vector3 = default(Vector2);
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.GetKey(KeyCode.D))
			{
				vector3 = new Vector2(Mathf.Abs(1), Mathf.Abs(Input.GetAxis("Vertical")));
			}
			if (Input.GetKey(KeyCode.A))
			{
				vector3 = new Vector2(Mathf.Abs(-1), Mathf.Abs(Input.GetAxis("Vertical")));
			}
		}
		else
		{
			vector3 = new Vector2(Mathf.Abs(moveJoystick.position.x), Mathf.Abs(moveJoystick.position.y));
		}
		// With no deflection the countdown restarts, so the next movement begins at walking speed.
		if (vector3.x == 0f && vector3.y == 0f)
		{
			resettimer();
		}
		// Full deflection on both axes. The timer drops once here. Because x equals y, the
		// forward/back and sideways branches below do not match unless crouching.
		if (vector3.x == 1f && vector3.y == 1f)
		{
			FireButton.controller1 = true;
			camAdjust = true;
			myTimer -= Time.deltaTime;
			if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
			{
				walksound();
			}
			if (myTimer < 0f)
			{
				// Example: forwardSpeed 1 gives a running move of 1.5 units per second before
				// gravity is added.
				vector *= forwardSpeed * 1.5f;
				if (!FireButton.jump)
				{
					if (!FireButton.enableHorse)
					{
						PlayerRunDiagonal();
					}
					else
					{
						HorseRunDiagonal();
					}
				}
			}
			else if (myTimer > 0f)
			{
				vector *= forwardSpeed * 1f;
				if (!FireButton.jump)
				{
					if (!FireButton.enableHorse)
					{
						PlayerwalkDiagonal();
					}
					else
					{
						HorsewalkDiagonal();
					}
				}
			}
		}
		// Vertical dominates, for example stick (0.3, 0.8). A positive stick y or Vertical axis
		// means forward; otherwise backward. Both use forwardSpeed.
		if (vector3.y > vector3.x)
		{
			FireButton.controller1 = true;
			camAdjust = true;
			if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
			{
				walksound();
			}
			if (moveJoystick.position.y > 0f || Input.GetAxis("Vertical") > 0f)
			{
				FireButton.controller1 = true;
				camAdjust = true;
				myTimer -= Time.deltaTime;
				if (myTimer < 0f)
				{
					vector *= forwardSpeed * 1.5f;
					if (!FireButton.enableHorse)
					{
						RunForward();
					}
					else
					{
						RunForwardWithHorse();
					}
				}
				else if (myTimer > 0f)
				{
					vector *= forwardSpeed * 1f;
					if (!FireButton.enableHorse)
					{
						playerwalkforward();
					}
					else
					{
						horsewalkforward();
					}
				}
			}
			else
			{
				// Backward runs the same countdown, so the speed changes after the same delay as
				// forward.
				myTimer -= Time.deltaTime;
				if (myTimer < 0f)
				{
					vector *= forwardSpeed * 1.5f;
					if (!FireButton.enableHorse)
					{
						RunBackward();
					}
					else
					{
						RunBackwardWithHorse();
					}
				}
				else if (myTimer > 0f)
				{
					vector *= forwardSpeed * 1f;
					if (!FireButton.enableHorse)
					{
						playerwalkbackward();
					}
					else
					{
						horsewalkbackward();
					}
				}
			}
		}
		else if (vector3.y < vector3.x || isCrouch)
		{
			// Horizontal dominates, or a crouch is active. The direction is not scaled by any
			// speed here, so it moves at magnitude 1 per second, and the timer is not touched.
			// During a crouch with no input, only the clip changes.
			FireButton.controller1 = true;
			camAdjust = true;
			if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
			{
				walksound();
			}
			if (moveJoystick.position.x > 0f || Input.GetAxis("Horizontal") > 0f || isLeft)
			{
				FireButton.controller1 = true;
				camAdjust = true;
				if (!FireButton.enableHorse)
				{
					RunLeft();
				}
				else
				{
					RunLeftWithHorse();
				}
			}
			else if (!FireButton.enableHorse)
			{
				RunRight();
			}
			else
			{
				RunRightWithHorse();
			}
			// Camera-pivot x target: -Horizontal when that axis is nonzero, else -0.5 times stick
			// x. A stick x of 0.8 gives -0.4.
			vector2.x = ((!(Input.GetAxis("Horizontal") == 0f)) ? (0f - Input.GetAxis("Horizontal")) : (moveJoystick.position.x * -0.5f));
		}
		else if (!FireButton.enableHorse)
		{
			// Idle on foot, checked in priority order: death, then hit, then idle. Death plays
			// die1 at layer 80 and 0.7 speed, and timeScale0 follows 2 s later.
			if (controller.MAX_HEALTH <= 0f)
			{
				GameObject.Find("ArcherPlayer").GetComponent<Animation>()["die1"].layer = 80;
				GameObject.Find("ArcherPlayer").GetComponent<Animation>()["die1"].speed = 0.7f;
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade("die1", 0.2f, PlayMode.StopAll);
				Invoke("timeScale0", 2f);
			}
			else if (EnemyProjectile.playerHit || swordHit.playerHi)
			{
				if (check)
				{
					// The hit clip plays once per set check, at layer 79 so death's layer 80
					// outranks it. FireButton.isZero is cleared too.
					GameObject.Find("ArcherPlayer").GetComponent<Animation>()["hit1"].layer = 79;
					GameObject.Find("ArcherPlayer").GetComponent<Animation>()["hit1"].speed = 0.6f;
					GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade("hit1", 0.5f, PlayMode.StopAll);
					FireButton.isZero = false;
					check = false;
				}
			}
			else if (FireButton.playIdleNow)
			{
				if (idleset)
				{
					GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
					Invoke("idlesetfunc", 0.005f);
				}
				// Toggles the fire texture once per set invers, then sets ShootAnim the first time
				// and general afterwards.
				if (!FireButton.control && FireButton.invers)
				{
					FireButton.fireTexChange = !FireButton.fireTexChange;
					if (!FireButton.ShootAnim)
					{
						FireButton.ShootAnim = true;
					}
					else
					{
						FireButton.general = true;
					}
					FireButton.invers = false;
				}
			}
		}
		else if (!FireButton.getOn)
		{
			// Mounted and idle: rider and horse both fade to idle unless getting on, which keeps
			// the get-on clip from being replaced.
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerIdleAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseIdleAnim.name, 0.5f, PlayMode.StopAll);
		}
		if (!character.isGrounded)
		{
			// Gravity builds up in velocity.y while falling, and the camera pivot eases backward.
			velocity.y += Physics.gravity.y * Time.deltaTime;
			vector2.z = (0f - jumpSpeed) * 0.25f;
			vector.x *= inAirMultiplier;
			vector.z *= inAirMultiplier;
		}
		// Each frame's displacement is (direction * speed + velocity + gravity) * deltaTime.
		// Adding gravity even on the ground presses the controller down so it stays grounded.
		// Example: walking at speed 1, gravity -9.81, deltaTime 0.02 gives 0.02 forward and -0.196
		// down.
		vector += velocity;
		vector += Physics.gravity;
		vector *= Time.deltaTime;
		// The body stays in place while the shoot clip plays.
		if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot"))
		{
			character.Move(vector);
		}
		if (character.isGrounded)
		{
			// Clearing on landing stops the fall speed carrying into the next jump.
			velocity = Vector3.zero;
		}
		// The pivot eases toward vector2, x over about 0.3 s and z over 0.5 s. vector2 is zero
		// unless sideways or airborne, so the pivot drifts back to its rest spot.
		Vector3 localPosition = cameraPivot.localPosition;
		localPosition.x = Mathf.SmoothDamp(localPosition.x, vector2.x, ref cameraVelocity.x, 0.3f);
		localPosition.z = Mathf.SmoothDamp(localPosition.z, vector2.z, ref cameraVelocity.z, 0.5f);
		cameraPivot.localPosition = localPosition;
		// On foot, the jump clip plays. Mounted and moving, horse and rider jump. Mounted and
		// still, the two-leg clips play.
		if (FireButton.jump)
		{
			if (!FireButton.enableHorse)
			{
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(jumpPlayerWithoutWeaponAnim.name, 0.5f, PlayMode.StopAll);
			}
			else if (vector3.x > 0f || vector3.y > 0f)
			{
				GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseJumpAnim.name, 0.5f, PlayMode.StopAll);
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerJumpAnim.name, 0.5f, PlayMode.StopAll);
			}
			else if (vector3.x == 0f && vector3.y == 0f)
			{
				GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(Horsetwolegjump.name, 0.5f, PlayMode.StopAll);
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(playertwoleghorseAnim.name, 0.5f, PlayMode.StopAll);
			}
		}
	}

	/// <summary>
	/// Hides the touchpad and the right arrow and starts a crouch that RightCrouchFunc ends 3.5 s
	/// later. Example: LeftCrouch then RightCrouch takes countPos to 2, so both arrows show again.
	/// </summary>
	public virtual void RightCrouch()
	{
		Touchpad.SetActive(false);
		countPos++;
		isCrouch = true;
		isLeft = false;
		RightArrow.SetActive(false);
		if (countPos == 2)
		{
			LeftArrow.SetActive(true);
			RightArrow.SetActive(true);
			countPos = 0;
		}
		Invoke("RightCrouchFunc", 3.5f);
	}

	/// <summary>
	/// Same as RightCrouch but sets isLeft and hides the left arrow. Because countPos is shared,
	/// either side's second press shows both arrows.
	/// </summary>
	public virtual void LeftCrouch()
	{
		Touchpad.SetActive(false);
		countPos++;
		isCrouch = true;
		isLeft = true;
		LeftArrow.SetActive(false);
		if (countPos == 2)
		{
			RightArrow.SetActive(true);
			LeftArrow.SetActive(true);
			countPos = 0;
		}
		Invoke("LeftCrouchFunc", 3.5f);
	}

	/// <summary>
	/// Runs 3.5 s after LeftCrouch, found by name through Invoke. It ends the crouch and stops the
	/// left strafe clip.
	/// </summary>
	public virtual void LeftCrouchFunc()
	{
		isCrouch = false;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>().Stop("strafeLBow");
	}

	public virtual void RightCrouchFunc()
	{
		isCrouch = false;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>().Stop("strafeRBow");
	}

	/// <summary>
	/// Runs 0.005 s after the idle cross-fade, so the idle clip is requested only while idleset
	/// stays true.
	/// </summary>
	public virtual void idlesetfunc()
	{
		idleset = false;
		FireButton.ShootAnim = true;
	}

	/// <summary>
	/// Picks the clip by weapon flag, first match wins. The bow clip is skipped while shoot or die1
	/// plays so those are not cut off. If no flag is set, nothing changes.
	/// </summary>
	public virtual void RunForward()
	{
		if (FireButton.swordSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithSwordForwAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.bowSelected)
		{
			if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
			{
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithBowForwAnim.name, 0.5f, PlayMode.StopAll);
			}
		}
		else if (FireButton.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithoutWeaponForwAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// The horse always runs. The rider's clip depends on the weapon, and with no weapon flag set
	/// neither is cross-faded.
	/// </summary>
	public virtual void RunForwardWithHorse()
	{
		if (FireButton.swordSelected)
		{
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.bowSelected)
		{
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.noWeaponSelected)
		{
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	public virtual void RunBackward()
	{
		if (FireButton.swordSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithSwordBackAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.bowSelected)
		{
			if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
			{
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithBowBackAnim.name, 0.5f, PlayMode.StopAll);
			}
		}
		else if (FireButton.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithoutWeaponBackAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Uses the same horse and rider clips as RunForwardWithHorse. Only the move direction differs.
	/// </summary>
	public virtual void RunBackwardWithHorse()
	{
		if (FireButton.swordSelected)
		{
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerRunSwordAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.bowSelected)
		{
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerRunBowAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.noWeaponSelected)
		{
			GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseRunAnim.name, 0.5f, PlayMode.StopAll);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerRunAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// With no weapon, Play switches clips at once instead of blending over 0.5 s like the other
	/// cases.
	/// </summary>
	public virtual void RunLeft()
	{
		if (FireButton.swordSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithSwordRightAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.bowSelected)
		{
			if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
			{
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithBowRightAnim.name, 0.5f, PlayMode.StopAll);
			}
		}
		else if (FireButton.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().Play(runPlayerWithoutWeaponRightAnim.name, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Sideways while mounted plays turn clips on horse and rider, whatever weapon is chosen.
	/// </summary>
	public virtual void RunLeftWithHorse()
	{
		GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseRightTurnAnim.name, 0.5f, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerRightTurnAnim.name, 0.5f, PlayMode.StopAll);
	}

	public virtual void RunRight()
	{
		if (FireButton.swordSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithSwordLeftAnim.name, 0.5f, PlayMode.StopAll);
		}
		else if (FireButton.bowSelected)
		{
			if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
			{
				GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(runPlayerWithBowLeftAnim.name, 0.5f, PlayMode.StopAll);
			}
		}
		else if (FireButton.noWeaponSelected)
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().Play(runPlayerWithoutWeaponLeftAnim.name, PlayMode.StopAll);
		}
	}

	public virtual void RunRightWithHorse()
	{
		GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(HorseLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(PlayerLeftTurnAnim.name, 0.5f, PlayMode.StopAll);
	}

	/// <summary>
	/// Skips only while shoot plays, unlike playerwalkbackward, which also waits for die1.
	/// </summary>
	public virtual void playerwalkforward()
	{
		if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot"))
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Changes only the horse's clip and leaves the rider's current clip playing.
	/// </summary>
	public virtual void horsewalkforward()
	{
		GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
	}

	public virtual void playerwalkbackward()
	{
		if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(playerwalkAnim.name, 0.5f, PlayMode.StopAll);
		}
	}

	public virtual void horsewalkbackward()
	{
		GameObject.Find("horseSaddle").GetComponent<Animation>().CrossFade(horsewalkAnim.name, 0.5f, PlayMode.StopAll);
	}

	/// <summary>
	/// Used for full diagonal running on foot. It plays the no-weapon forward run whatever weapon
	/// is chosen.
	/// </summary>
	public virtual void PlayerRunDiagonal()
	{
		if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().Play(runPlayerWithoutWeaponForwAnim.name, PlayMode.StopAll);
		}
	}

	/// <summary>
	/// Play switches clips without blending, unlike the cross-fades used for straight movement.
	/// </summary>
	public virtual void HorseRunDiagonal()
	{
		GameObject.Find("horseSaddle").GetComponent<Animation>().Play(HorseRunAnim.name, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").GetComponent<Animation>().Play(PlayerRunAnim.name, PlayMode.StopAll);
	}

	public virtual void PlayerwalkDiagonal()
	{
		if (!GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
		{
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().Play(playerwalkAnim.name, PlayMode.StopAll);
		}
	}

	public virtual void HorsewalkDiagonal()
	{
		GameObject.Find("horseSaddle").GetComponent<Animation>().Play(horsewalkAnim.name, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").GetComponent<Animation>().Play(PlayerRunAnim.name, PlayMode.StopAll);
	}

	/// <summary>
	/// Splits the remaining time only while it is positive; otherwise the last values stay.
	/// Example: myTimer 2.345 gives "00:02:34".
	/// </summary>
	public virtual void OnGUI()
	{
		if (!(myTimer <= 0f))
		{
			minutes = (int)(myTimer / 60f);
			seconds = (int)(myTimer % 60f);
			fraction = (int)(myTimer * 100f % 100f);
		}
		textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
	}

	/// <summary>
	/// Puts the countdown back to 3 s, so the next movement starts walking.
	/// </summary>
	public virtual void resettimer()
	{
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 3f;
	}

	/// <summary>
	/// Turns off the saddle's renderer, so the object stays active but is not drawn, and fades the
	/// rider to idle.
	/// </summary>
	public virtual void PlayIdleAndHideHorse()
	{
		horse.Find("horseSaddle").GetComponent<Renderer>().enabled = false;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(idlePlayerAnim.name, 0.2f, PlayMode.StopAll);
	}

	/// <summary>
	/// Runs 2 s after the death clip starts, through Invoke by name, and marks the death on
	/// GameController.
	/// </summary>
	public virtual void timeScale0()
	{
		GameController.onDeath = true;
	}
}
