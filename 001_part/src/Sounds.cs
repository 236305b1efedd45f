/*
 * Plays an ambient soundscape through this AudioSource. Start calls wind, and each of the seven
 * sound methods plays its clip or clips and then schedules the next method with a random delay.
 * The last one, neww4, schedules wind again, so the sequence loops for as long as the component
 * runs.
 */
using System;
using UnityEngine;

[Serializable]
public class Sounds : MonoBehaviour
{

    public AudioClip RabbitSound;
    public AudioClip LionSound;
    public AudioClip birdsSound;
    public AudioClip wolfSound;
    public AudioClip elephantSound;
    public AudioClip airSound;
    public AudioClip susscrofaSound;
    public AudioClip bird1Sound;
    public AudioClip foxSound;
    public AudioClip zebraSound;
    public AudioClip bird2Sound;





    public virtual void  Start()
    {
        wind();
    }

    public virtual void  Update()
    {
        	// These two checks mirror MusicOn onto the source; values other than "True" or "False"
        	// leave it unchanged. Disabling the source does not stop the pending Invoke chain.
        	if(PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().enabled = true;
    		
    		if(PlayerPrefs.GetString("MusicOn") == "False")
            GetComponent<AudioSource>().enabled = false;
    }

    public virtual void  wind()
    {
        GetComponent<AudioSource>().PlayOneShot(airSound, 0.2f);
        // The int overload of Random.Range excludes its maximum, so each delay is 6, 7 or 8
        // seconds.
        Invoke("birds", UnityEngine.Random.Range(6, 9));
    }

    public virtual void  birds()
    {
        GetComponent<AudioSource>().PlayOneShot(RabbitSound, 0.2f);
        // The rabbit and fox clips start together, layered on the same source.
        GetComponent<AudioSource>().PlayOneShot(foxSound, 0.2f);
        Invoke("deer", UnityEngine.Random.Range(6, 9));
    }

    public virtual void  deer()
    {
        GetComponent<AudioSource>().PlayOneShot(airSound, 0.2f);
        GetComponent<AudioSource>().PlayOneShot(wolfSound, 0.2f);
        Invoke("neww", UnityEngine.Random.Range(6, 9));
    }
    public virtual void  neww()
    {
        GetComponent<AudioSource>().PlayOneShot(LionSound, 0.2f);
        Invoke("neww2", UnityEngine.Random.Range(6, 9));
    }
    public virtual void  neww2()
    {
        // This clip plays at 0.05, a quarter of the 0.2 used by most other clips.
        GetComponent<AudioSource>().PlayOneShot(bird2Sound, 0.05f);
        Invoke("neww3", UnityEngine.Random.Range(6, 9));
    }
    public virtual void  neww3()
    {
        GetComponent<AudioSource>().PlayOneShot(zebraSound, 0.2f);
        Invoke("neww4", UnityEngine.Random.Range(6, 9));
    }
    public virtual void  neww4()
    {
        // This clip plays at full volume, before the loop returns to wind.
        GetComponent<AudioSource>().PlayOneShot(susscrofaSound, 1);
        Invoke("wind", UnityEngine.Random.Range(6, 9));
    }
}
