/*
 * Runs one level of an archer game: it resets shared state, steers the camera, tracks arrows and
 * hits, and draws the HUD and the pause, mission-complete and level-failed screens. Start puts
 * many static flags back to a known state, including flags owned by controller, FireButton,
 * GuiManager, swordHit and EnemyProjectile, because statics keep their values across scene loads.
 * Update picks a camera field of view from the player's current animation, toggles pause on
 * Escape, counts practice hits and schedules failure. OnGUI calls HoverControl first, so the
 * button rects are set before any button uses them. It then draws whichever overlay the static
 * flags select. Overlays freeze play with Time.timeScale = 0 and write level progress to
 * PlayerPrefs string keys.
 */
using UnityEngine;

/// <summary>
/// Unity calls Start once, Update every frame, and OnGUI once per GUI event, which can be several
/// times a frame, so work done inside OnGUI repeats within a frame.
/// </summary>
public class GameController : MonoBehaviour {

	public AnimationClip dieAnim; // the animation for dead player
	/// <summary>
	/// Gate for scheduling levelfailfunc: cleared when the delayed call is set up, and set back to
	/// true by Start and by the restart, fail and practice-resume buttons.
	/// </summary>
	public bool Once;
	public bool isbutton = false;
	/// <summary>
	/// The HUD block in OnGUI is drawn only while this is true; Start and the restart buttons set
	/// it.
	/// </summary>
	public static bool isGUI;
	public float intForTex;
	/// <summary>
	/// Set true in Start and cleared on the first GUI pass that draws the mission-complete overlay.
	/// </summary>
	public bool levelComplete;
	public controller control;
	public static bool isSecondLevel;
	/// <summary>
	/// Set by levelfailfunc two seconds after a failure condition; while true, OnGUI draws the
	/// failure overlay, freezes time and mutes audio.
	/// </summary>
	public static bool levelFailed;
	/// <summary>
	/// Makes sure the "failshowads" PlayerPrefs value is written at most once per instance; the
	/// pause button and the failure overlay share this gate.
	/// </summary>
	public bool onc = true;


	public static bool iscrossbars;
	/// <summary>
	/// Flipped every 0.5 s by the blinking/blinkingg pair while FireButton.Playerhealth is 2 or
	/// less; blinkcontrol makes sure that chain is started only once.
	/// </summary>
	public static bool blink;
	public static bool blinkcontrol;


	/// <summary>
	/// Hits are counted from the PlayerPrefs "practice" signal. Failure is scheduled when
	/// totalArrows drops below 1 while this is under 7.
	/// </summary>
	public static int arrowHitted = 0;
	/// <summary>
	/// Reset to 10 in Start and on every restart; the HUD shows it as the arrows left.
	/// </summary>
	public static int totalArrows;

	private int aa = 0;
	
	public int w,h; // width and height of the window

	public Texture practiceText;
	public Texture healthBackTex;
	public Texture joystickTex;
	public Texture timerTexture;
	public Texture stagsTexture;
	public Texture CoinsTexture;
	public Texture XpTexture;
	int[] lapTimes;
	Texture targetPointer;

	/// <summary>
	/// These are field initializers, so they are read once when the component instance is created;
	/// every rect built from them keeps that size if the screen later changes.
	/// </summary>
	float SW = Screen.width;
	float SH = Screen.height;

	public GUISkin guiSkin;
	public Texture texPause;
	private Texture texResume, texRestart, texMenu;
	/// <summary>
	/// texBG is also set in loadResources, which replaces whatever was assigned in the inspector.
	/// </summary>
	public Texture texBG, pausetex, textpause,      
				  textAreacleared,textlevelfailed,
				  gameOver, TimeOver, missionCom, missionComLast;

	public static bool isPause = false;

	public Texture clockBG, clockFG, levelClearTex, comingsoon;
	public Texture snipper, texSnipper;
	public Texture FireTexture, FireTextureHover, CoinTexture, CongratsText;
	public Texture practiceFailText, practiceCompleteText, moreLevelComingText;
	public Texture playNext50Text, playNext100Text, playNextMVText;

	/// <summary>
	/// Starts at controller.MAX_HEALTH and is copied from it on every HUD pass, except when
	/// MAX_HEALTH is 999.
	/// </summary>
	public float currentHealth;
	public static int coinsTotal = 0;
	public static int XpTotal = 0;

	/// <summary>
	/// Health-bar frame geometry in pixels, all derived from the screen height in Start.
	/// </summary>
	private int btnHealthX, btnHealthY,
		btnHealthWidth, btnHealthHeight;

	/// <summary>
	/// The sniper toggle is accepted only while Time.time is greater than this value.
	/// </summary>
	public int timeReload;

	/// <summary>
	/// In this declaration only isPauseAds has an initializer; isDeathAds and LevelClearAds start
	/// false until Start sets them.
	/// </summary>
	public bool isDeathAds,
		LevelClearAds, isPauseAds = true;
	
	public GameObject joystick,
		touchpad,
		roundTex,
		fireButton,
		level;
	
	/// <summary>
	/// Only isSnipper has the initializer; the stage flags start false. isSnipper is toggled by the
	/// sniper button, forced on at checkpoint 5, and selects the zoomed camera branch in Update.
	/// </summary>
	public static bool stage1,
		stage2,
		stage3,
		stage4,
		stage5,
		isSnipper = false;
	
	public GameObject playerRagdoll;
	/// <summary>
	/// Reset to 0 in Start; compared with bestScore when the failure overlay is drawn.
	/// </summary>
	public static int score;
	/// <summary>
	/// Loaded from PlayerPrefs "bestScore", which reads as 0 when the key is absent.
	/// </summary>
	private int bestScore;
	
	public static bool playerDeath;
	public static bool onDeath;
	
	public static bool missionComplete = false;
	
	public AudioClip buttonClick;
	
	//Timer variables
	private string textTime;
	private int minutes = 0;
	private int seconds = 0;
	private int fraction = 0;
	
	/// <summary>
	/// The live rect in each triple is the one buttons use. HoverControl copies either the Normal
	/// or the Hover rect into it on each GUI event. Each Hover rect is a little larger and shifted
	/// up and left, so the button appears to grow in place.
	/// </summary>
	public Rect rectPause, rectPauseNormal, rectPauseHover;
	public Rect rectFire,  rectFireNormal, rectFireHover;
	public Rect rectSniper, rectSniperNormal, rectSniperHover;
	public Rect rectRestart, rectRestartNormal, rectRestartHover;
	public Rect rectMenu, rectMenuNormal, rectMenuHover;
	public Rect rectResume, rectResumeNormal, rectResumeHover;
	
	// Use this for initialization
	void Start () {
		
		// These statics belong to other classes and persist across scene loads, so they are
		// cleared here before the level runs.
		EnemyProjectile.playerHit = false;
		FireButton.general = false;
		FireButton.check = true;
		controller.noOfDeath = 0;
		bestScore = PlayerPrefs.GetInt("bestScore");
		arrowHitted = 0;
		totalArrows = 10;
		// rect for pause button
		rectPauseNormal = new Rect( SW * .9f, SH * .035f, SH * .1f, SH * .1f);
		// On a 1920x1080 screen, the normal pause rect is (1728, 37.8, 108, 108) and the hover
		// rect is (1708.8, 35.64, 129.6, 129.6).
		rectPauseHover = new Rect( SW * .89f, SH * .033f, SH * .12f, SH * .12f);
		// rects for fire button
		rectFireNormal = new Rect( Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f);
		// The normal fire rect takes both its width and height from the screen width, so it is
		// square on any screen.
		rectFireHover = new Rect( Screen.width * 0.78f, Screen.height * 0.68f, Screen.width * 0.18f, Screen.width * 0.17f);
		// rects for sniper button
		rectSniperNormal = new Rect( Screen.width * 0.8f, Screen.height * 0.45f, SH * 0.18f, SH * 0.18f);
		rectSniperHover = new Rect( Screen.width * 0.78f, Screen.height * 0.43f, SH * 0.22f, SH * 0.22f);
		//rects for restart button
		rectRestartNormal = new Rect( SW * .28f, SH * .65f, SH * .27f, SH * .1f);
		rectRestartHover = new Rect( SW * .26f, SH * .64f, SH * .32f, SH * .12f);
		//rects for menu button
		rectMenuNormal = new Rect( SW * .445f, SH * .65f, SH * .27f, SH * .1f);
		rectMenuHover = new Rect( SW * .435f, SH * .64f, SH * .32f, SH * .12f);
		//rect for resume button
		rectResumeNormal = new Rect( SW * .61f, SH * .65f, SH * .27f, SH * .1f);
		rectResumeHover = new Rect( SW * .59f, SH * .64f, SH * .32f, SH * .12f);


		// Clears the one-shot practice-hit signal, so a leftover "yes" does not count as a hit on
		// the first Update.
		PlayerPrefs.SetString("practice","no");
		PlayerPrefs.Save();

		isbutton=false;
		levelComplete=true;
		isDeathAds=true;
		Once=true;

		totalArrows = 10;
		arrowHitted = 0;

		// Time.timeScale is global and survives scene loads; a pause or overlay may have left it
		// at 0.
		Time.timeScale=1;
		GuiManager.isReplay=true;
		controller.isFly=true;
		levelFailed=false;

		swordHit.playerHi=false;
		
		touchpad.SetActive(true);
		fireButton.SetActive(true);		
		FireButton.ShootAnim=true;
		FireButton.isInvoke=true;
		FireButton.isSpeedOne=true;
		
		isGUI=true;
		GuiManager.Levels = false;
		// For checkpoints 1 to 5, this sets controller.check and destroys that checkpoint's
		// spawned clone. Checkpoints 1 to 3 also mark "50m", "100m" or "move" as "true". Any other
		// value does nothing. The restart buttons repeat this block.
		if(GuiManager.checkPoint == 1){
			controller.check=true;
			Destroy(GameObject.Find("FirstCP(Clone)"));
			PlayerPrefs.SetString("50m","true");
			PlayerPrefs.Save();
		}else if(GuiManager.checkPoint == 2){
			controller.check=true;
			Destroy(GameObject.Find("SecondCP(Clone)"));
			PlayerPrefs.SetString("100m","true");
			PlayerPrefs.Save();
		}else if(GuiManager.checkPoint == 3){
			controller.check=true;
			Destroy(GameObject.Find("ThirdCP(Clone)"));
			PlayerPrefs.SetString("move","true");
			PlayerPrefs.Save();
		}else if(GuiManager.checkPoint == 4){
			controller.check=true;
			Destroy(GameObject.Find("FourthCP(Clone)"));
		}else if(GuiManager.checkPoint == 5){
			controller.check=true;
			Destroy(GameObject.Find("FiveCP(Clone)"));
		}
		Once = true;
		isGUI = true;
		blinkcontrol = true;
		blink = false;
		
		LevelClearAds =  true;
		isDeathAds =  true;
		// AudioListener.volume is global too; the overlays set it to 0.
		AudioListener.volume = 1;
		
		w =Screen.width;
		h = Screen.height;
		
		iscrossbars = false;
		isPauseAds = true;
		
		levelFailed = false;
		
		Time.timeScale=1;
		
		coinsTotal = 0;
		XpTotal = 0;
		
		minutes = 0;
		seconds = 0;
		fraction = 0;
		
		playerDeath = false;
		missionComplete = false;
		
		joystick.SetActive(true);
		touchpad.SetActive(true);
		fireButton.SetActive(true);
		
		onDeath = false;
		isPause = false;
		score = 0;
		
		// On a 1080-pixel-high screen this gives width 486, height 86 (86.4 truncated), x 864 and
		// y 54.
		btnHealthWidth = (int) (SH * 0.45f);
		btnHealthHeight = (int) (SH * 0.08f);
		btnHealthX = (int)(SH * 0.8f);
		btnHealthY = (int)(SH * 0.05f);
		// This runs before the HUD draws, so clockBG and clockFG are loaded from Resources rather
		// than taken from the inspector.
		loadResources();
		
		currentHealth = controller.MAX_HEALTH;
		isSnipper = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Time.timeScale == 0){
		}else if(Time.timeScale == 1){
		}
		
		//Level One
		if(Application.loadedLevel == 2){
		}
		else if(Application.loadedLevel == 4)
		{
			// Loaded scene index 4 switches on practice mode, which changes the completion and
			// failure texts in OnGUI.
			GuiManager.isPractice = true;
		}
		
		// The first matching branch sets the target FOV: 65 for a normal shot, 100 while dying, 20
		// for a sniper shot, 35 for a shot with SS4Cam set, and 65 otherwise. Each frame moves a
		// fraction of the remaining gap; at deltaTime 0.02 with factor 4, a move from 65 toward 20
		// gives 65 + (20 − 65) × 0.08 = 61.4. Each branch needs an object named "ArcherPlayer"
		// with an Animation, or the lookup throws.
		if(GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !isSnipper && FireButton.SS4Cam == -1)
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 1);
		}
		else if(GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("die1"))
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 100, Time.deltaTime * 4);
		}
		else if(GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && isSnipper)
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 20, Time.deltaTime * 4);
		}
		else if(GameObject.Find("ArcherPlayer").GetComponent<Animation>().IsPlaying("shoot") && !isSnipper && FireButton.SS4Cam != -1)
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 35, Time.deltaTime * 3);
		}
		else
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 65, Time.deltaTime * 2);
		}
		
		//Key Controls
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Pausing hides the touch controls and freezes time. Unpausing restores volume, time
			// and controls. Muting on pause happens in the OnGUI pause block.
			isPause = !isPause;
			if(isPause)
			{
				///////////////////////
				touchpad.SetActive(false);
				fireButton.SetActive(false);
				///////////////////////
				isPauseAds = true;
				Time.timeScale = 0;
			}
			else 
			{
				AudioListener.volume = 1;
				Time.timeScale = 1;
				///////////////////////
				touchpad.SetActive(true);
				fireButton.SetActive(true);
				///////////////////////
				isPauseAds = false;
			}
		}
		
		// Other code signals a hit by writing "yes"; each signal adds exactly one hit and is reset
		// to "no" and saved, so one signal is never counted twice.
		if(PlayerPrefs.GetString("practice") =="yes")
		{
			arrowHitted++;
			PlayerPrefs.SetString("practice","no");
			PlayerPrefs.Save();
		}
		
		
		
		// The two-second delay is counted in scaled time, so it does not elapse while timeScale is
		// 0. Clearing Once stops this from being scheduled again on every frame.
		if(arrowHitted<7 && totalArrows<1 && Once)
		{
			Invoke("levelfailfunc",2.0f);
			Once = false;
		}
		
		// Shares the Once gate with the arrow check, so whichever condition is met first is the
		// only one that schedules failure.
		if(controller.MAX_HEALTH <= 0 && Once)
		{
			Invoke("levelfailfunc",2.0f);
			Once = false;
		}
		//Blinking
		if (FireButton.Playerhealth == 2 && blinkcontrol == true)
		{
			// Starts the blink chain only when health is exactly 2; blinkcontrol stays false
			// afterwards, so the chain is never started twice in this instance.
			blinking();
			blinkcontrol = false;
		}
		if(playerDeath == true && FireButton.enableHorse )
		{
		}
	}
	
	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the Invoke calls without a compile
	/// error.
	/// </summary>
	void levelfailfunc()
	{
		levelFailed = true;
	}
	
	/// <summary>
	/// Setting onDeath hides the whole HUD block in OnGUI.
	/// </summary>
	void DeathDialogueBox()
	{
		onDeath = true;
	}
	
	void loadResources()
	{
		// Resources.Load returns null when no asset with that name exists in a Resources folder;
		// each cast then yields a null texture.
		targetPointer = (Texture) Resources.Load("targetPointer", typeof(Texture));
		
		texResume = (Texture) Resources.Load("texResume", typeof(Texture));
		texRestart = (Texture) Resources.Load("texRestart", typeof(Texture));
		texMenu = (Texture) Resources.Load("texMenu", typeof(Texture));
		texBG = (Texture) Resources.Load("texBG", typeof(Texture));
		
		clockBG = (Texture) Resources.Load("clockBG", typeof(Texture));
		clockFG = (Texture) Resources.Load("clockFG", typeof(Texture));
	}
	
	void HoverControl()
	{
		// Input.mousePosition has y pointing up and GUI rects have y pointing down, so y is
		// flipped; on a 1080-high screen an input y of 1000 becomes GUI y 80.
		Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		// Contains is tested against the live rect, so once a button shows its hover rect, the
		// larger rect keeps it hovered. Pause, fire and sniper fall back to normal whenever the
		// pointer is outside or no touch is down.
		if( rectPause.Contains(mousePos) && Input.touchCount > 0)
			rectPause = rectPauseHover;
		else 
			rectPause = rectPauseNormal;
		if( rectFire.Contains(mousePos) && Input.touchCount > 0)
			rectFire = rectFireHover;
		else
			rectFire = rectFireNormal;
		if( rectSniper.Contains(mousePos) && Input.touchCount > 0)
			rectSniper = rectSniperHover;
		else
			rectSniper = rectSniperNormal;
		// Restart, menu and resume revert only when no touch is down; a touch outside them leaves
		// the current rect unchanged.
		if (rectRestart.Contains(mousePos) && Input.touchCount > 0)
			rectRestart = rectRestartHover;
		else if (Input.touchCount <= 0)
			rectRestart = rectRestartNormal;
		if(rectMenu.Contains(mousePos) && Input.touchCount > 0)
			rectMenu = rectMenuHover;
		else if (Input.touchCount <= 0)
			rectMenu = rectMenuNormal;
		if(rectResume.Contains(mousePos) && Input.touchCount > 0)
			rectResume = rectResumeHover;
		else if(Input.touchCount <= 0)
			rectResume = rectResumeNormal;
	}
	
	void OnGUI()
	{
		// Runs first so every live rect holds a value before any GUI.Button reads it; the rects
		// are zero-sized until this first runs.
		HoverControl();
		//For GUI
		if(!onDeath && !missionComplete && !isPause && isGUI)
		{
			// In this mode the HUD also unlocks LEVEL2, LEVEL3 and LEVEL4 when
			// controller.noOfDeath reaches 5, 11 or 17 and the paired key holds the expected
			// value. This write is repeated on every GUI event while the condition holds.
			if(GuiManager.otherbuttons)
			{
				GUI.DrawTexture(new Rect(SW * 0.02f, SH * 0.035f, SH * .26f, SH * .08f), CoinsTexture);
				GUI.DrawTexture(new Rect(SW * 0.02f, SH * 0.13f, SH * .26f, SH * .08f), XpTexture);
				if(controller.noOfDeath == 5 && PlayerPrefs.GetString("100m") == "true"){
					PlayerPrefs.SetString("LEVEL2","true");
					PlayerPrefs.Save();
				}
				if(controller.noOfDeath == 11 && PlayerPrefs.GetString("move") == "true"){
					PlayerPrefs.SetString("LEVEL3","true");
					PlayerPrefs.Save();
				}
				if(controller.noOfDeath == 17 && PlayerPrefs.GetString("mov") == "no"){
					PlayerPrefs.SetString("LEVEL4","true");
					PlayerPrefs.Save();
				}
			}
			
			else{
				GUI.DrawTexture(new Rect(SW * 0.02f, SH * 0.0482f, SH * .36f, SH * .135f), CoinsTexture);
				GUI.DrawTexture(new Rect(SW * 0.02f, SH * 0.2f, SH * .36f, SH * .135f), XpTexture);
				
				
				// customStyles[9] requires the skin to have at least ten custom styles. The labels
				// show the arrows left and the hits out of 8.
				GUI.Label(new Rect(SW * 0.1f, SH * 0.11f, SH * 0.25f, SH * 0.25f), totalArrows + "", guiSkin.customStyles[9]);
				GUI.Label(new Rect(SW * 0.12f, SH * 0.26f, SH * 0.25f, SH * 0.25f), "" + arrowHitted + "/" + 8 , guiSkin.customStyles[9]);
			}
			
			// Drawn as a plain texture, not a button, so this class takes no fire input.
			GUI.DrawTexture(rectFire, FireTextureHover );
			if(FireButton.fireTexChange){
			}
			
			if(GuiManager.otherbuttons)
			{
				
				float vt;
				
				// When MAX_HEALTH is 999, the bar is sized from currentHealth/100. Otherwise
				// currentHealth follows MAX_HEALTH and is divided by 1000. Example with width 486
				// and MAX_HEALTH 500: vt = 0.5 × 486 / 1.23 ≈ 197.6, drawn at 0.92 × vt ≈ 181.8
				// pixels.
				if(controller.MAX_HEALTH == 999)
				{
					vt = currentHealth/100 * btnHealthWidth / 1.23f;
				}
				else
				{
					currentHealth = controller.MAX_HEALTH ;
					vt = currentHealth/1000 * btnHealthWidth / 1.23f;
				}
				GUI.DrawTexture(new Rect(SH * .9f, btnHealthY + btnHealthY*1.15f,vt* .92f,btnHealthHeight - btnHealthHeight*1.47f),clockFG);
				// Drawn after the fill, so the frame is painted over it.
				GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight),clockBG);
				
			}
			
			if(isSnipper)
			{
			}
			else
			{
				// Outside sniper mode, the joystick and round texture are switched on again on
				// every GUI pass.
				joystick.SetActive(true);
				roundTex.SetActive(true);
			}
			
			if(GuiManager.checkPoint != 5)
			{
				// GUI.Button comes first in the condition so the button is always drawn; only the
				// toggle waits for the reload time.
				if(GUI.Button(rectSniper, texSnipper, guiSkin.customStyles[0]) && Time.time > timeReload )
				{
					isSnipper = !isSnipper;
				}
			}
			else
				isSnipper = true;
			
			
			// The pause button is offered only while health is above 0.
			if(controller.MAX_HEALTH > 0)
				if(GUI.Button(rectPause, texPause, guiSkin.customStyles[0]))
			{
				if(PlayerPrefs.GetString("MusicOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
				isPause = true;
				if(onc)
				{
					PlayerPrefs.SetInt("failshowads",1);
					onc=false;
				}
				// Only time is frozen here; the pause block below hides the controls and mutes
				// audio on the same pass.
				Time.timeScale = 0;
				
			}
		}
		
		//Pause the Game
		if(controller.MAX_HEALTH > 0)
			if(isPause)
		{
			// This runs on every GUI event while paused and only while health is above 0; with
			// health at 0, isPause draws nothing.
			AudioListener.volume = 0;
			if(isPauseAds)
				isPauseAds = false;
			
			touchpad.SetActive(false);
			fireButton.SetActive(false);
			
			GUI.DrawTexture(new Rect(0,0, SW, SH), texBG);
			GUI.DrawTexture(new Rect(SW * 0.24f, SH * 0.19f, SW * .55f, SW * .35f), pausetex);
			GUI.DrawTexture(new Rect(SW * 0.41f, SH * 0.21f, SH * .41f, SH * .11f), textpause);
			
			// Resume undoes everything the pause did: volume, timeScale and both control objects.
			if(GUI.Button( rectResume, "", guiSkin.customStyles[3])){
				if(PlayerPrefs.GetString("MusicOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
				
				AudioListener.volume = 1;
				isPause = false;
				isPauseAds = true;
				touchpad.SetActive(true);
				fireButton.SetActive(true);
				Time.timeScale = 1;
			}
			// Restart from pause resets the arrows and the replay flags and destroys the current
			// checkpoint's clone without reloading the scene. Unlike Start, it writes no
			// 50m/100m/move keys.
			if(GUI.Button(rectRestart, "", guiSkin.customStyles[1])){
				if(PlayerPrefs.GetString("MusicOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
				Time.timeScale = 1;
				isPause = false;
				isPauseAds = true;
				isGUI = true;
				FireButton.isInvoke = true;
				touchpad.SetActive(true);
				fireButton.SetActive(true);
				AudioListener.volume = 1;
				
				GuiManager.isReplay=true;
				controller.isFly=true;
				
				totalArrows = 10;
				arrowHitted = 0;
				
				if(GuiManager.checkPoint == 1){
					controller.check=true;
					Destroy(GameObject.Find("FirstCP(Clone)"));
				}else if(GuiManager.checkPoint == 2){
					controller.check=true;
					Destroy(GameObject.Find("SecondCP(Clone)"));
				}else if(GuiManager.checkPoint == 3){
					controller.check=true;
					Destroy(GameObject.Find("ThirdCP(Clone)"));
				}else if(GuiManager.checkPoint == 4){
					controller.check=true;
					Destroy(GameObject.Find("FourthCP(Clone)"));
				}else if(GuiManager.checkPoint == 5){
					controller.check=true;
					Destroy(GameObject.Find("FiveCP(Clone)"));
				}
			}
			// isPause is left true here; Start resets it when a scene with this component next
			// runs.
			if(GUI.Button(rectMenu, "", guiSkin.customStyles[2])){
				if(PlayerPrefs.GetString("MusicOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
				
				Time.timeScale = 1;
				isPauseAds = true;
				Application.LoadLevel(1);
			}
		}
		//GUIMANAGER
		if(missionComplete){
			
			if(levelComplete)
				levelComplete = false;
			
			// Audio and time stay frozen while the completion overlay is shown; each exit button
			// sets timeScale back to 1.
			AudioListener.volume = 0;
			Time.timeScale=0;
			
			touchpad.SetActive(false);
			fireButton.SetActive(false);
			
			GUI.DrawTexture(new Rect(0,0, SW, SH), texBG);
			
			// Checkpoints below 5 get the normal dialog; checkpoint 5 and above get the final
			// dialog.
			if(GuiManager.checkPoint < 5)
			{
				GUI.DrawTexture(new Rect(SW * 0.24f, SH * 0.19f, SW * .55f, SW * .35f), missionCom);
				
				
				//mission complete text
				if(!GuiManager.isPractice)
				{
					GUI.DrawTexture(new Rect(SW * 0.365f, SH * 0.23f, SH * .6f, SH * .08f), textAreacleared);
					
					// The hint shows only when the key reads exactly "false"; an absent key reads
					// as an empty string and shows nothing.
					if(GuiManager.checkPoint == 1 && PlayerPrefs.GetString("LEVEL2") == "false"){
						GUI.DrawTexture(new Rect(SW * 0.23f, SH * 0.4f, SW * .55f, SW * .09f), playNext50Text);
					}
					
					if(GuiManager.checkPoint == 2 && PlayerPrefs.GetString("LEVEL3") == "false"){
						GUI.DrawTexture(new Rect(SW * 0.23f, SH * 0.4f, SW * .55f, SW * .09f), playNext100Text);
					}
					
					if(GuiManager.checkPoint == 3 && PlayerPrefs.GetString("LEVEL4") == "false"){
						GUI.DrawTexture(new Rect(SW * 0.28f, SH * 0.4f, SW * .50f, SW * .09f), playNextMVText);
					}
				}
				else
				{
					GUI.DrawTexture(new Rect(SW * 0.36f, SH * 0.23f, SH * .6f, SH * .08f), practiceText);
					GUI.DrawTexture(new Rect(SW * 0.29f, SH * 0.43f, SW * .477f, SW * .035f), practiceCompleteText);
				}
				
				// When the next level is already unlocked, this section offers only a menu button;
				// the continue button comes from the section further down.
				if((PlayerPrefs.GetString("LEVEL2") == "true" && GuiManager.checkPoint == 1) ||
				   (PlayerPrefs.GetString("LEVEL3") == "true" && GuiManager.checkPoint == 2) ||
				   (PlayerPrefs.GetString("LEVEL4") == "true" && GuiManager.checkPoint == 3))
				{
					if(GUI.Button(rectMenu, "", guiSkin.customStyles[2])){
						if(PlayerPrefs.GetString("MusicOn") == "True")
							GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
						Time.timeScale = 1;
						Application.LoadLevel(1);
						GuiManager.Levels = false;
					}
				}
				else if(GuiManager.checkPoint != 4)
				{
					// Applies only in scene 4 while "mov" is "no". The menu button there marks the
					// first of "50m", "100m" and "move" that still reads "false".
					if(Application.loadedLevel == 4 && PlayerPrefs.GetString("mov") == "no")
					{
						if(GUI.Button(rectMenu, "", guiSkin.customStyles[2])){
							if(PlayerPrefs.GetString("MusicOn") == "True")
								GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
							Time.timeScale = 1;
							if(PlayerPrefs.GetString("50m") == "false"){
								PlayerPrefs.SetString("50m","true");
								PlayerPrefs.Save();
							}else if(PlayerPrefs.GetString("100m") == "false"){
								PlayerPrefs.SetString("100m","true");
								PlayerPrefs.Save();
							}else if(PlayerPrefs.GetString("move") == "false"){
								PlayerPrefs.SetString("move","true");
								PlayerPrefs.Save();
							}
							Application.LoadLevel(1);
							GuiManager.Levels = false;
						}
						// Each press moves the practice chain one step: thirty→fifty→hundred→mov
						// "yes"→mov "no". Only the first key found set is changed. Once mov
						// becomes "yes", the scene-4 test above fails, so the next completion
						// offers the other button instead.
						if(GUI.Button(rectResume, "", guiSkin.customStyles[5])){
							if(PlayerPrefs.GetString("MusicOn") == "True")
								GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
							
							AudioListener.volume = 1;
							isDeathAds = true;
							Once=true;
							
							totalArrows = 10;
							arrowHitted = 0;
							Time.timeScale=1;
							
							touchpad.SetActive(true);
							fireButton.SetActive(true);
							FireButton.isInvoke = true;
							FireButton.isSpeedOne = true;
							isGUI = true;
							missionComplete = false;
							
							if(PlayerPrefs.GetString("mov") == "yes"){
								PlayerPrefs.SetString("mov","no");
								PlayerPrefs.Save();
							}
							else if(PlayerPrefs.GetString("hundred") == "yes"){
								PlayerPrefs.SetString("mov","yes");
								PlayerPrefs.SetString("hundred","no");
								PlayerPrefs.Save();
							}
							else if(PlayerPrefs.GetString("fifty") == "yes"){
								PlayerPrefs.SetString("fifty","no");
								PlayerPrefs.SetString("hundred","yes");
								PlayerPrefs.Save();
							}
							else if(PlayerPrefs.GetString("thirty") == "yes"){
								PlayerPrefs.SetString("fifty","yes");
								PlayerPrefs.SetString("thirty","no");
								PlayerPrefs.Save();
							}
							
							if(PlayerPrefs.GetString("50m") == "false"){
								PlayerPrefs.SetString("50m","true");
								PlayerPrefs.Save();
							}else if(PlayerPrefs.GetString("100m") == "false"){
								PlayerPrefs.SetString("100m","true");
								PlayerPrefs.Save();
							}else if(PlayerPrefs.GetString("move") == "false"){
								PlayerPrefs.SetString("move","true");
								PlayerPrefs.Save();
							}
						}
					}
					else if(GUI.Button(rectResume, "", guiSkin.customStyles[2])){
						// This button uses the menu style. It marks the current checkpoint's key,
						// then leaves through sala after 0.2 s. timeScale is set to 1 first so the
						// delay can elapse.
						if(PlayerPrefs.GetString("MusicOn") == "True")
							GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
						Time.timeScale = 1;
						
						if(GuiManager.checkPoint == 1){
							PlayerPrefs.SetString("50m","true");
							PlayerPrefs.Save();
						}else if(GuiManager.checkPoint == 2){
							PlayerPrefs.SetString("100m","true");
							PlayerPrefs.Save();
						}else if(GuiManager.checkPoint == 3){
							PlayerPrefs.SetString("move","true");
							PlayerPrefs.Save();
						}
						missionComplete = false;
						// Called by name; clears a pending "mov" "yes" and returns to scene 1.
						Invoke("sala",0.2f);
						GuiManager.Levels = false;
					}
				}
				else if(GUI.Button(rectMenu, "", guiSkin.customStyles[2])){
					if(PlayerPrefs.GetString("MusicOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
					Time.timeScale = 1;
					Application.LoadLevel(1);
					GuiManager.Levels = false;
				}
			} else {
				// Final dialog: its only button goes back to scene 1.
				GUI.DrawTexture(new Rect(SW * 0.24f, SH * 0.19f, SW * .55f, SW * .35f), missionComLast);
				GUI.DrawTexture(new Rect(SW * 0.365f, SH * 0.23f, SH * .6f, SH * .08f), textAreacleared);
				GUI.DrawTexture(new Rect(SW * 0.28f, SH * 0.4f, SW * .50f, SW * .05f), moreLevelComingText);
				if(GUI.Button(rectResume, "", guiSkin.customStyles[2])){
					if(PlayerPrefs.GetString("MusicOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
					Time.timeScale = 1;
					Application.LoadLevel(1);
					GuiManager.Levels = false;
				}
			}
			
			
			//Button Resume
			if(GuiManager.checkPoint < 5)
				if(PlayerPrefs.GetString("LEVEL2") == "true" && GuiManager.checkPoint == 1)
			{
				// The else-if chain attaches to the inner if, so all four continue branches run
				// only while checkPoint is below 5. Each branch adds one to noOfDeath, moves
				// checkPoint up by one and destroys the previous clone. Here 1→2 destroys FirstCP;
				// the later branches go 2→3, 3→4 and 4→5, and reaching 5 also sets LEVEL5.
				if(GUI.Button(rectResume, "", guiSkin.customStyles[5])){
					AudioListener.volume = 1;
					controller.noOfDeath += 1;
					// Writes "fire" to the Unity console.
					print("fire");
					FireButton.isInvoke = true;
					FireButton.isSpeedOne = true;
					touchpad.SetActive(true);
					fireButton.SetActive(true);
					if(PlayerPrefs.GetString("MusicOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
					controller.isFly=true;
					controller.isNext=true;
					Time.timeScale = 1;
					missionComplete = false;
					GuiManager.checkPoint++;
					if(GuiManager.checkPoint == 2)
						Destroy(GameObject.Find("FirstCP(Clone)"));
					else if(GuiManager.checkPoint == 3)
						Destroy(GameObject.Find("SecondCP(Clone)"));
					else if(GuiManager.checkPoint == 4)
						Destroy(GameObject.Find("ThirdCP(Clone)"));
					else if(GuiManager.checkPoint == 5)
					{
						PlayerPrefs.SetString("LEVEL5","true");
						PlayerPrefs.Save();
						Destroy(GameObject.Find("FourthCP(Clone)"));
					}
				}
			}else if(PlayerPrefs.GetString("LEVEL3") == "true" && GuiManager.checkPoint == 2)
			{
				if(GUI.Button(rectResume, "", guiSkin.customStyles[5])){
					AudioListener.volume = 1;
					controller.noOfDeath += 1;
					FireButton.isInvoke = true;
					FireButton.isSpeedOne = true;
					touchpad.SetActive(true);
					fireButton.SetActive(true);
					if(PlayerPrefs.GetString("MusicOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
					controller.isFly=true;
					controller.isNext=true;
					Time.timeScale = 1;
					missionComplete = false;
					GuiManager.checkPoint++;
					
					if(GuiManager.checkPoint == 2)
						Destroy(GameObject.Find("FirstCP(Clone)"));
					else if(GuiManager.checkPoint == 3)
						Destroy(GameObject.Find("SecondCP(Clone)"));
					else if(GuiManager.checkPoint == 4)
						Destroy(GameObject.Find("ThirdCP(Clone)"));
					else if(GuiManager.checkPoint == 5)
					{
						PlayerPrefs.SetString("LEVEL5","true");
						PlayerPrefs.Save();
						Destroy(GameObject.Find("FourthCP(Clone)"));
					}
				}
			}else if(PlayerPrefs.GetString("LEVEL4") == "true" && GuiManager.checkPoint == 3)
			{
				if(GUI.Button(rectResume, "", guiSkin.customStyles[5])){
					AudioListener.volume = 1;
					controller.noOfDeath += 1;
					FireButton.isInvoke = true;
					FireButton.isSpeedOne = true;
					touchpad.SetActive(true);
					fireButton.SetActive(true);
					if(PlayerPrefs.GetString("MusicOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
					controller.isFly=true;
					controller.isNext=true;
					Time.timeScale = 1;
					missionComplete = false;
					GuiManager.checkPoint++;
					
					if(GuiManager.checkPoint == 2)
						Destroy(GameObject.Find("FirstCP(Clone)"));
					else if(GuiManager.checkPoint == 3)
						Destroy(GameObject.Find("SecondCP(Clone)"));
					else if(GuiManager.checkPoint == 4)
						Destroy(GameObject.Find("ThirdCP(Clone)"));
					else if(GuiManager.checkPoint == 5)
					{
						PlayerPrefs.SetString("LEVEL5","true");
						PlayerPrefs.Save();
						Destroy(GameObject.Find("FourthCP(Clone)"));
					}
				}
			} else if(GuiManager.checkPoint == 4)
			{
				if(GUI.Button(rectResume, "", guiSkin.customStyles[5])){
					AudioListener.volume = 1;
					controller.noOfDeath += 1;
					FireButton.isInvoke = true;
					FireButton.isSpeedOne = true;
					touchpad.SetActive(true);
					fireButton.SetActive(true);
					if(PlayerPrefs.GetString("MusicOn") == "True")
						GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
					controller.isFly=true;
					controller.isNext=true;
					Time.timeScale = 1;
					missionComplete = false;
					GuiManager.checkPoint++;
					if(GuiManager.checkPoint == 2)
						Destroy(GameObject.Find("FirstCP(Clone)"));
					else if(GuiManager.checkPoint == 3)
						Destroy(GameObject.Find("SecondCP(Clone)"));
					else if(GuiManager.checkPoint == 4)
						Destroy(GameObject.Find("ThirdCP(Clone)"));
					else if(GuiManager.checkPoint == 5)
					{
						PlayerPrefs.SetString("LEVEL5","true");
						PlayerPrefs.Save();
						Destroy(GameObject.Find("FourthCP(Clone)"));
					}
				}
			}
			
			//Restart Button
			if(GUI.Button(rectRestart, "", guiSkin.customStyles[4])){
				if(PlayerPrefs.GetString("MusicOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
				AudioListener.volume = 1;
				// Off the clearing count before FireButton, re-armed below, can see it again;
				// controller's replay sets the checkpoint's own count.
				controller.noOfDeath = 0;
				totalArrows = 10;
				arrowHitted = 0;
				Time.timeScale=1;
				GuiManager.isReplay=true;
				controller.isFly=true;
				missionComplete = false;
				touchpad.SetActive(true);
				fireButton.SetActive(true);
				FireButton.isInvoke = true;
				FireButton.isSpeedOne = true;
				isGUI = true;
				// A pending practice "mov" step is cleared before the checkpoint is replayed.
				if(PlayerPrefs.GetString("mov") == "yes"){
					PlayerPrefs.SetString("mov","no");
					PlayerPrefs.Save();
				}
				// Same checkpoint handling as in Start, including the progress keys for
				// checkpoints 1 to 3.
				if(GuiManager.checkPoint == 1){
					controller.check=true;
					Destroy(GameObject.Find("FirstCP(Clone)"));
					PlayerPrefs.SetString("50m","true");
					PlayerPrefs.Save();
				}else if(GuiManager.checkPoint == 2){
					controller.check=true;
					Destroy(GameObject.Find("SecondCP(Clone)"));
					PlayerPrefs.SetString("100m","true");
					PlayerPrefs.Save();
				}else if(GuiManager.checkPoint == 3){
					controller.check=true;
					Destroy(GameObject.Find("ThirdCP(Clone)"));
					PlayerPrefs.SetString("move","true");
					PlayerPrefs.Save();
				}else if(GuiManager.checkPoint == 4){
					controller.check=true;
					Destroy(GameObject.Find("FourthCP(Clone)"));
				}else if(GuiManager.checkPoint == 5){
					controller.check=true;
					Destroy(GameObject.Find("FiveCP(Clone)"));
				}
			}
		}
		
		//Level Fail
		if(levelFailed)
		{
			if(onc)
			{
				// Shares the onc gate with the pause button, so "failshowads" is written at most
				// once per instance.
				PlayerPrefs.SetInt("failshowads",1);
				onc=false;
			}
			Time.timeScale=0;
			AudioListener.volume = 0;
			
			// bestScore starts at the stored best, so only a higher score is written.
			if(score > bestScore)
			{
				bestScore = score;
				PlayerPrefs.SetInt("bestScore", bestScore);
				PlayerPrefs.Save();
			}
			
			touchpad.SetActive(false);
			fireButton.SetActive(false);
			
			GUI.DrawTexture(new Rect(0,0, SW, SH), texBG);
			GUI.DrawTexture(new Rect(SW * 0.24f, SH * 0.19f, SW * .55f, SW * .35f), gameOver);
			
			GUI.DrawTexture(new Rect(SW * 0.382f, SH * 0.23f, SH * .55f, SH * .07f), textlevelfailed);
			
			if(GuiManager.isPractice)
				GUI.DrawTexture(new Rect(SW * 0.35f, SH * 0.43f, SW * .377f, SW * .03f), practiceFailText);
			// In the failure dialog the resume rect acts as the menu button. GuiManager.Levels is
			// set from the scene that failed (2 gives true, 4 gives false). The lines after
			// LoadLevel still run in this call.
			if(GUI.Button(rectResume, "", guiSkin.customStyles[2])){
				if(PlayerPrefs.GetString("MusicOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
				levelFailed = false;
				Once= true;
				Time.timeScale=1;
				swordHit.playerHi = false;
				if(Application.loadedLevel == 2)
					GuiManager.Levels = true;
				else if(Application.loadedLevel == 4)
					GuiManager.Levels = false;
				Application.LoadLevel(1);
				
				totalArrows = 10;
				arrowHitted = 0;
				isDeathAds = true;
			}
			// Repeats the reset from Start and replays the checkpoint; only when failing in scene
			// 2 does it also go back to scene 1.
			if(GUI.Button(rectRestart, "", guiSkin.customStyles[6])){
				levelFailed = false;
				if(PlayerPrefs.GetString("MusicOn") == "True")
					GetComponent<AudioSource>().PlayOneShot(buttonClick, 2);
				AudioListener.volume = 1;
				isDeathAds = true;
				Once=true;
				totalArrows = 10;
				arrowHitted = 0;
				
				Time.timeScale=1;
				GuiManager.isReplay=true;
				controller.isFly=true;
				
				levelFailed = false;
				swordHit.playerHi = false;
				
				touchpad.SetActive(true);
				fireButton.SetActive(true);
				FireButton.ShootAnim=true;
				FireButton.isInvoke=true;
				FireButton.isSpeedOne=true;
				isGUI=true;
				GuiManager.Levels = false;
				if(GuiManager.checkPoint == 1){
					controller.check=true;
					Destroy(GameObject.Find("FirstCP(Clone)"));
					PlayerPrefs.SetString("50m","true");
					PlayerPrefs.Save();
				}else if(GuiManager.checkPoint == 2){
					controller.check=true;
					Destroy(GameObject.Find("SecondCP(Clone)"));
					PlayerPrefs.SetString("100m","true");
					PlayerPrefs.Save();
				}else if(GuiManager.checkPoint == 3){
					controller.check=true;
					Destroy(GameObject.Find("ThirdCP(Clone)"));
					PlayerPrefs.SetString("move","true");
					PlayerPrefs.Save();
				}else if(GuiManager.checkPoint == 4){
					controller.check=true;
					Destroy(GameObject.Find("FourthCP(Clone)"));
				}else if(GuiManager.checkPoint == 5){
					controller.check=true;
					Destroy(GameObject.Find("FiveCP(Clone)"));
				}
				
				if(Application.loadedLevel == 2)
					Application.LoadLevel(1);
			}
			
			// Cleared on the first failure pass; Start and the restart buttons set it again.
			if(isDeathAds)
				isDeathAds = false;
		}
	}
	
	void sala()
	{
		// Called only through Invoke from the completion dialog.
		if(PlayerPrefs.GetString("mov") == "yes"){
			PlayerPrefs.SetString("mov","no");
			PlayerPrefs.Save();
		}
		Application.LoadLevel(1);
	}
	
	void TravelingAdjust()
	{
	}
	
	void okbuttonfunc()
	{
		// Nothing in this class sets isbutton back to false except Start.
		isbutton = true;
		Time.timeScale=0;
	}
	
	void blinking()
	{
		// Checked before flipping, so the chain stops as soon as health rises above 2, leaving
		// blink in whichever state it last had.
		if(FireButton.Playerhealth > 2)
		{
			return;
		}
		blink =!blink;
		// blinking and blinkingg schedule each other every 0.5 s in scaled time, so blink
		// completes one on/off cycle per second and stops changing while timeScale is 0.
		Invoke("blinkingg",0.5f);
	}
	
	void blinkingg()
	{
		if(FireButton.Playerhealth > 2)
		{
			return;
		}
		blink =!blink;
		Invoke("blinking",0.5f);
	}
}
