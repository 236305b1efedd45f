using UnityEngine;
using System;

[System.Serializable]
public class petrolbehviorgeton : MonoBehaviour {

	public AnimationClip GetOn ;
	public GameObject player;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject horse;
	public GameObject fakeHorse;
	public GameController GameControllerScript;
	public PlayerRelativeControl PlayerRelativeCont;
	public GameObject OriginalTPCHorse;
	public GameObject childArcher;
	public void Start () {
		GameObject.Find("Third Person Control").transform.position =new Vector3(10.79977f,-0.05330738f,61.58897f);
		// up runs after 1.1 seconds so the get-on animation plays out first.
		player.GetComponent<Animation>().Play ("archerHorseGetOn",PlayMode.StopAll);
		Invoke("up",1.1f);


	}
	
	public void Update () {
	
	}

	public void up(){
		player.GetComponent<Animation>().CrossFade ("idleHorse",0.5f,PlayMode.StopAll);
		FireButton.enableHorse = true;
		PlayerRelativeCont.enabled = true;
		// Player control is on for only 0.1 seconds before ControlOff turns it off again.
		Invoke("ControlOff",0.1f);
		fakeHorse.SetActive(false);
		OriginalTPCHorse.SetActive(true);
		
		// After two more seconds this script hands over to petrolbehaviornext4 and disables
		// itself.
		Invoke("disablescript",2);
	}
	public void ControlOff(){
		
		
		PlayerRelativeCont.enabled =false;
			}

	public void disablescript(){
		transform.GetComponent<petrolbehaviornext4>().enabled = true;
		
		transform.GetComponent<petrolbehviorgeton>().enabled = false;
		}
	


}
