using UnityEngine;

public class controller: MonoBehaviour {

	public static float MAX_HEALTH= 1000;
	public static bool isActive = false;
	public static bool check = false;
	public static bool isIntro = false;
	public static bool isFly = false;
	public static bool isNext = false;
	public static float noOfDeath = 0;

	public GameObject leftArrow, rightArrow;
	public GUISkin guiSkin;
	public GameObject firedObject1, firedObject2,firedObject3, firedObject4, firedObject5, firedObject6, firedObject7, firedObject8, firedObject9;
	public GameObject Trigger1, Trigger2,Trigger3,Trigger4,Trigger5;
	public GameObject Trigger7, Trigger8,Trigger9;
	public GameObject Trigger17, Trigger18,Trigger19;
	
	public GameObject ArcherPlayer, ArcherDummy, CameraDummy2, envShowCam;
	public GameObject EnvrmntCP1, EnvrmntCP2, EnvrmntCP3, EnvrmntCP4, EnvrmntCP5;
	public GameObject PlayerCP1,PlayerCP2,PlayerCP3,PlayerCP4,PlayerCP5;
	public GameObject Fly1to2,Fly2to3,Fly3to4,Fly4to5;
	public GameObject EnemiesCP1,EnemiesCP2,EnemiesCP3,EnemiesCP4,EnemiesCP5;
	public GameObject bow1,bow2,bow3,bow4,bow5,bow6;
	public GameObject arrow1,arrow2,arrow3,arrow4,arrow5,arrow6;
	public GameObject sword1,sword2;
	public Rect rectSkip,rectSkipNormal,rectSkipHover;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString("Dog","no");
		PlayerPrefs.SetString("Horse","no");
		PlayerPrefs.SetString("ArcherEnemyDeath","Alive");
		PlayerPrefs.SetString("ENVobj","no");
		PlayerPrefs.Save();

		rectSkipNormal=new Rect(Screen.width * 0.85f,Screen.height * 0.88f,Screen.height * 0.18f, Screen.height * 0.065f);		
		rectSkipHover=new Rect(Screen.width * 0.84f,Screen.height * 0.84f,Screen.height * 0.2f ,Screen.height * 0.09f);
		
		EnvrmntCP1.SetActive(true);
		EnvrmntCP2.SetActive(false);EnvrmntCP3.SetActive(false);
		EnvrmntCP4.SetActive(false);EnvrmntCP5.SetActive(false);
		noOfDeath = 0;
		GuiManager.isReplay = false;
		isNext=true;isFly = true;MAX_HEALTH= 1000;
		Time.timeScale=1;
		check=true;
		isIntro = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetString("MusicOn")=="False") ArcherDummy.GetComponent<AudioSource>().enabled=false;
		if( GameObject.Find("ArcherPlayer") != null && FireButton.Playerhealth == 11 && GuiManager.checkPoint == 1 && check && !isFly ){
			print (" in check");
			GameObject.Find("EnemyArcher1a").GetComponent< EnemyNormal1>().enabled = false;
			GameObject.Find("EnemyArcher1a").GetComponent< BowArrow>().enabled = true;
			GameObject.Find("EnemyArcher1a").GetComponent< PatrolBehaviornew>().enabled = true;

			GameObject.Find("EnemyArcher2b").GetComponent<EnemyNormal2>().enabled = false;
			GameObject.Find("EnemyArcher2b").GetComponent< BowArrow>().enabled = true;
			GameObject.Find("EnemyArcher2b").GetComponent< PatrolBehaviornew>().enabled = true;

			GameObject.Find("EnemyArcher3c").GetComponent<EnemyNormal3>().enabled = false;
			GameObject.Find("EnemyArcher3c").GetComponent< PatrolBehaviornew>().enabled = true;

			GameObject.Find("EnemyArcher4d").GetComponent<EnemyNormal4>().enabled = false;
			GameObject.Find("EnemyArcher4d").GetComponent< BowArrow>().enabled = true;
			GameObject.Find("EnemyArcher4d").GetComponent< PatrolBehaviornew>().enabled = true;

			GameObject.Find("EnemyArcher5e").GetComponent<EnemyNormal5>().enabled = false;
			GameObject.Find("EnemyArcher5e").GetComponent< PatrolBehaviornew>().enabled = true;

			if(FireButton.hit.collider != null && FireButton.hit.collider.tag == "EnemyArcher1") FireButton.hit.collider.gameObject.GetComponent< PatrolBehaviornew>().enabled = false;
			bow2.SetActive(true);
			bow3.SetActive(true);
			if(!GameObject.Find("EnemyArcher4d").GetComponent<Animation>().IsPlaying("ARCH_Dying")){
				bow4.SetActive(true);
				sword1.SetActive(false);
				arrow4.SetActive(true);
			}
			bow5.SetActive(true);
			arrow1.SetActive(true);
			arrow2.SetActive(true);
			arrow3.SetActive(true);
			arrow5.SetActive(true);
			sword2.SetActive(false);
			
			check=false;
		}
		if(GuiManager.checkPoint == 1 && isFly ){

			FireButton.isInvoke=true;FireButton.isSpeedOne=true;
			MAX_HEALTH= 1000;
			FireButton.Playerhealth = 12;
			check=true;
			
			PlayerPrefs.SetString("CheckPoint2","no");
			PlayerPrefs.SetString("CheckPoint3","no");
			PlayerPrefs.Save();
			
			Trigger1.SetActive(true);
			Trigger2.SetActive(true);
			Trigger3.SetActive(true);
			Trigger4.SetActive(true);
			Trigger5.SetActive(true);
			
			noOfDeath=0;
			Instantiate(EnemiesCP1);
			if(GuiManager.isReplay == false){
				Invoke ("replaceFunc", 5);
				Invoke ("replace2", 16);
				
			}else if(GuiManager.isReplay == true ){
				
				ArcherPlayer.SetActive(true);envShowCam.SetActive(false);
				ArcherDummy.GetComponent<AudioSource>().Stop();
				ArcherDummy.SetActive(false);CameraDummy2.SetActive(false);
				isIntro=false;
				GuiManager.isReplay = false;

				Trigger1Enemy1.isOneTrig = true;
				Trigger1Enemy3.isThreeTrig = true;
				Trigger1Enemy4.isFourTrig = true;
				
				TriggerEnemy2.isPatrolTrig2 = true;
				TriggerEnemy5.isPatrolTrig5 = true;
			}
			isFly = false;	
		}
		if(GuiManager.checkPoint == 2){
			GameController.XpTotal=1;
			envShowCam.SetActive(false);
			ArcherDummy.GetComponent<AudioSource>().Stop();
			ArcherDummy.SetActive(false);CameraDummy2.SetActive(false);
			PlayerPrefs.SetString("CheckPoint2","yes");
			PlayerPrefs.SetString("CheckPoint3","no");
			PlayerPrefs.Save();
			if(isFly){
				MAX_HEALTH=1000;
				Trigger7.SetActive(true);
				Trigger8.SetActive(true);
				Trigger9.SetActive(true);
				noOfDeath =6;
				PlayerCP1.SetActive(false);
				EnvrmntCP2.SetActive(true);
				Instantiate(EnemiesCP2);
			
				if(isNext == true){
				
					Fly1to2.SetActive(true);
					Invoke ("SecondCPplayer", 15f);
					Invoke ("secondCheck", 16f);
					isNext = false;
				}else if(GuiManager.isReplay == true){
					ArcherPlayer.SetActive(true);
					Invoke ("SecondCPplayer", 0);
					Invoke ("secondCheck",1f);
					GuiManager.isReplay = false;
				}
				isFly = false;
			}
		}else if(GuiManager.checkPoint == 3){
			GameController.XpTotal=2;
			envShowCam.SetActive(false);
			ArcherDummy.GetComponent<AudioSource>().Stop();
			ArcherDummy.SetActive(false);CameraDummy2.SetActive(false);
			if(isFly){
				MAX_HEALTH=1000;
				PlayerPrefs.SetString("CheckPoint2","no");
				PlayerPrefs.SetString("CheckPoint3","yes");
				PlayerPrefs.Save();
				noOfDeath =12;
				ArcherPlayer.SetActive(false);
				EnvrmntCP3.SetActive(true);
				Instantiate(EnemiesCP3);
				Fly2to3.SetActive(true);
				
				if(isNext == true){
					Invoke ("ThirdCPplayer", 10f);
					Invoke ("ThirdCheck", 11f);
					isNext = false;
				}else if(GuiManager.isReplay == true){
					Invoke ("ThirdCPplayer", 0);
					Invoke ("ThirdCheck", 1f);
					GuiManager.isReplay = false;
				}
				isFly = false;
			}
		}else if(GuiManager.checkPoint == 4){
			GameController.XpTotal=3;
			envShowCam.SetActive(false);
			ArcherDummy.GetComponent<AudioSource>().Stop();
			ArcherDummy.SetActive(false);CameraDummy2.SetActive(false);
			if(isFly){
				MAX_HEALTH=1000;
				PlayerPrefs.SetString("CheckPoint2","no");
				PlayerPrefs.SetString("CheckPoint3","no");
				PlayerPrefs.Save();
				noOfDeath =18;
				Trigger17.SetActive(true);
				Trigger18.SetActive(true);
				Trigger19.SetActive(true);
				ArcherPlayer.SetActive(false);
				EnvrmntCP4.SetActive(true);
				Instantiate(EnemiesCP4);
				Fly3to4.SetActive(true);
				if(isNext == true){
					Invoke ("FourthCPplayer", 15f);
					Invoke ("FourthCheck", 16f);
					isNext = false;
				}else if(GuiManager.isReplay == true){
					Invoke ("FourthCPplayer", 0);
					Invoke ("FourthCheck", 1f);
					GuiManager.isReplay = false;
				}
				isFly = false;
			}
		}else if(GuiManager.checkPoint == 5){
			GameController.XpTotal=4;
			envShowCam.SetActive(false);
			ArcherDummy.GetComponent<AudioSource>().Stop();
			ArcherDummy.SetActive(false);CameraDummy2.SetActive(false);
			PlayerPrefs.SetString("CheckPoint2","no");
			PlayerPrefs.SetString("CheckPoint3","no");
			PlayerPrefs.SetString("CheckPoint5","yes");
			PlayerPrefs.Save();
			if(isFly){
				MAX_HEALTH= 1000;
				firedObject1.SetActive(true);
				firedObject2.SetActive(true);
				firedObject3.SetActive(true);
				firedObject4.SetActive(true);
				firedObject5.SetActive(true);
				firedObject6.SetActive(true);
				firedObject7.SetActive(true);
				firedObject8.SetActive(true);
				firedObject9.SetActive(true);

				noOfDeath =25;
				ArcherPlayer.SetActive(false);
				EnvrmntCP5.SetActive(true);EnvrmntCP2.SetActive(true);
				Instantiate(EnemiesCP5);
				Fly4to5.SetActive(true);
				if(isNext == true){
					Invoke ("FiveCPplayer", 15f);
					Invoke ("FiveCheck", 16f);
					isNext = false;
				}else if(GuiManager.isReplay == true){
					Invoke ("FiveCPplayer", 0);
					Invoke ("FiveCheck", 1f);
					GuiManager.isReplay = false;
				}
				isFly = false;
			}
		}
	}
	
	void OnGUI(){
		RectHover ();
		if(isIntro && GuiManager.checkPoint == 1 ){
			if(GUI.Button(rectSkip,"",guiSkin.customStyles[7] )) {
				CancelInvoke("replaceFunc");
				CancelInvoke("replace2");
				ArcherPlayer.SetActive(true);envShowCam.SetActive(false);
				ArcherDummy.GetComponent<AudioSource>().Stop();
				ArcherDummy.SetActive(false);CameraDummy2.SetActive(false);
				isIntro=false;
				Time.timeScale = 1.0f;
			}
		}
	}
	public void RectHover(){
		var mouse = Input.mousePosition;
		var screenPoint = new Vector2(mouse.x, Screen.height - mouse.y);
		if(rectSkip.Contains (screenPoint) && Input.touchCount>0)	rectSkip=rectSkipHover;
		else rectSkip=rectSkipNormal;
	}
	
	public void SecondCPplayer(){
		EnvrmntCP1.SetActive(false);
		ArcherPlayer.transform.position = PlayerCP2.transform.position;
		ArcherPlayer.transform.rotation = PlayerCP2.transform.rotation;
		ArcherPlayer.SetActive(true);
		Fly1to2.SetActive(false);
	}
	public void ThirdCPplayer(){
		EnvrmntCP2.SetActive(false);	
		ArcherPlayer.transform.position = PlayerCP3.transform.position;
		ArcherPlayer.transform.rotation = PlayerCP3.transform.rotation;
		ArcherPlayer.SetActive(true);
		Fly2to3.SetActive(false);
	}
	public void FourthCPplayer(){
		EnvrmntCP3.SetActive(false);
		ArcherPlayer.transform.position = PlayerCP4.transform.position;
		ArcherPlayer.transform.rotation = PlayerCP4.transform.rotation;
		ArcherPlayer.SetActive(true);
		Fly3to4.SetActive(false);
	}
	public void FiveCPplayer(){
		EnvrmntCP4.SetActive(false);
		ArcherPlayer.transform.position = PlayerCP5.transform.position;
		ArcherPlayer.transform.rotation = PlayerCP5.transform.rotation;
		ArcherPlayer.SetActive(true);
		Fly4to5.SetActive(false);
	}
	public void secondCheck(){
		bow6.SetActive(true);
		arrow6.SetActive(true);
		GameObject.Find("EnemyArcher6f").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher6f").GetComponent< PatrolBehaviornew>().enabled = true;
	
		GameObject.Find("EnemyArcher7g").GetComponent<EnemyNormal7>().enabled = false;
		GameObject.Find("EnemyArcher7g").GetComponent< PatrolBehaviornew>().enabled = true;

		GameObject.Find("EnemyArcher8h").GetComponent<EnemyNormal8>().enabled = false;
		GameObject.Find("EnemyArcher8h").GetComponent< PatrolBehaviornew>().enabled = true;

		GameObject.Find("EnemyArcher9i").GetComponent<EnemyNormal9>().enabled = false;
		GameObject.Find("EnemyArcher9i").GetComponent< PatrolBehaviornew>().enabled = true;
	}
	public void ThirdCheck(){
		GameObject.Find("EnemyArcher11").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher11").GetComponent<ArcherEnemyAI>().enabled = true;

		GameObject.Find("EnemyArcher12").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher12").GetComponent<ArcherEnemyAI>().enabled = true;
		
		GameObject.Find("EnemyArcher13").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher13").GetComponent<ArcherEnemyAI>().enabled = true;

		GameObject.Find("EnemyArcher14").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher14").GetComponent<ArcherEnemyAI>().enabled = true;

		GameObject.Find("EnemyArcher15").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher15").GetComponent<ArcherEnemyAI>().enabled = true;

	}
	public void FourthCheck(){
		GameObject.Find("EnemyArcher16").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher16").GetComponent<ArcherEnemyAI>().enabled = true;

		GameObject.Find("EnemyArcher1q7").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher1q7").GetComponent<PatrolBehaviornew>().enabled =true;
		GameObject.Find("EnemyArcher1q7").GetComponent<Translate17>().enabled = true;

		GameObject.Find("EnemyArcher1r8").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher1r8").GetComponent<PatrolBehaviornew>().enabled =true;

		GameObject.Find("EnemyArcher1s9").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher1s9").GetComponent<PatrolBehaviornew>().enabled =true;

		GameObject.Find("EnemyArcher20").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher20").GetComponent<ArcherEnemyAI>().enabled = true;
		
		GameObject.Find("EnemyArcher21").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher21").GetComponent<ArcherEnemyAI>().enabled = true;

	}
	public void FiveCheck(){
		GameObject.Find("EnemyArcher22").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher22").GetComponent<ArcherEnemyAI>().enabled = true;

		GameObject.Find("EnemyArcher23").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher23").GetComponent<PatrolBehaviornew>().enabled =true;

		GameObject.Find("EnemyArcher24").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher24").GetComponent<PatrolBehaviornew>().enabled =true;
	
		GameObject.Find("EnemyArcher25").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher25").GetComponent<ArcherEnemyAI>().enabled = true;

		GameObject.Find("EnemyArcher26").GetComponent<EnemyNormal6>().enabled = false;
		GameObject.Find("EnemyArcher26").GetComponent<ArcherEnemyAI>().enabled = true;
	}
	public void replaceFunc(){
		envShowCam.SetActive(true);
		ArcherDummy.GetComponent<AudioSource>().Stop();
		ArcherDummy.SetActive(false);CameraDummy2.SetActive(false);
	}
	public void replace2(){
		ArcherPlayer.SetActive(true);
		envShowCam.SetActive(false);
		isIntro=false;
	}
	
	
}
