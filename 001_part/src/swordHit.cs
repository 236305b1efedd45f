/*
 * Handles a sword trigger hitting the player while EnemyNormal10.isTrigger is set. It flags the
 * hit, plays sounds by health and music setting, and spawns blood; 0.9 s later playerHitFalse
 * resets the shared FireButton flags.
 */
using UnityEngine;

public class swordHit : MonoBehaviour {
	public static bool playerHi;
	public GameObject bloodPrefab;
	public AudioClip arrowHitPlayer;
	public AudioClip playerDeath;
	void  Start (){
		playerHi=false;
	} // start
	void  Update (){
	}
	void  OnTriggerEnter ( Collider other  ){
		if(EnemyNormal10.isTrigger)
		{
			//if attack is happening
			
			if(other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer" )
			{
				// The player is recognised only by object name, one of the two names above.
				playerHi =true;
				PlayerRelativeControl.check = true;
				print("swortHitted");
				if(controller.MAX_HEALTH > 0)
				if(PlayerPrefs.GetString("MusicOn") == "True")
					this.GetComponent<AudioSource>().PlayOneShot(arrowHitPlayer,.5f);
				GameObject bloodClone = null;
				// The blood appears one unit above ArcherPlayer's position.
				bloodClone = Instantiate(bloodPrefab,GameObject.Find("ArcherPlayer").transform.position+new Vector3(0,1,0),GameObject.Find("ArcherPlayer").transform.rotation) as GameObject;
				Invoke("playerHitFalse",.9f);
				if(controller.MAX_HEALTH <= 0)
				if(PlayerPrefs.GetString("MusicOn") == "True")
					this.GetComponent<AudioSource>().PlayOneShot(playerDeath,.5f);
	} // if
		}
	} // OnTriggeredEnter

	/// <summary>
	/// Restores the shoot animation to normal speed and clears the hit flags.
	/// </summary>
	public void  playerHitFalse (){
		FireButton.general = false;
		FireButton.check = true;
		GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].speed = 1;
		playerHi =false;
	} // playerHitFalse
} // class
