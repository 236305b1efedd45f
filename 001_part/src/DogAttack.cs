/*
 * Reacts when the player's object enters this trigger. It raises static hit flags, plays a hit
 * sound, spawns blood above the ArcherPlayer object, sets controller.MAX_HEALTH to -1 and plays
 * the death sound. 0.9 seconds later it clears the flags and restores the player's shoot animation
 * speed.
 */
using System;
using UnityEngine;

[Serializable]
public class DogAttack : MonoBehaviour
{

    public GameObject bloodPrefab;
    public AudioClip arrowHitPlayer;
    public AudioClip playerDeath;
    /// <summary>
    /// Static, so every DogAttack shares this one flag, and Start on any instance resets it.
    /// </summary>
    [NonSerialized]
    public static bool playerHi;

    public virtual void  Start()
    {
        playerHi = false;

    }

    public virtual void  Update()
    {

    }



    /// <summary>
    /// Only the player's colliders set the hit flags.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer")
        {
            playerHi = true;
            PlayerRelativeControl.check = true;
            // The hit sound depends on MAX_HEALTH still being above zero, and this check runs
            // before the value is set to -1 below.
            if (controller.MAX_HEALTH > 0)
		            	if(PlayerPrefs.GetString("MusicOn") == "True")
                GetComponent<AudioSource>().PlayOneShot(arrowHitPlayer, 0.5f);
            GameObject newBlood = null;
            // Blood is placed one unit above the object named ArcherPlayer, whichever of the two
            // player names entered.
            newBlood = (GameObject)Instantiate(bloodPrefab, GameObject.Find("ArcherPlayer").transform.position + new Vector3(0, 1, 0), GameObject.Find("ArcherPlayer").transform.rotation);
            Invoke("playerHitFalse", 0.9f);
            {

                controller.MAX_HEALTH = -1;
                // After the assignment above, this check always passes, so the death sound plays
                // on every player entry while music is on.
                if (controller.MAX_HEALTH <= 0)
		            	if(PlayerPrefs.GetString("MusicOn") == "True")
                    GetComponent<AudioSource>().PlayOneShot(playerDeath, 0.5f);
            }
        }
    }

    public virtual void playerHitFalse()
    {
        FireButton.general = false;

        FireButton.check = true;

        GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].speed = 1;

        playerHi = false;

    }
}
