/*
 * Each frame, enables this AudioSource only when the MusicOn preference is exactly "True", and
 * sets its volume by the loaded scene.
 */
using System;
using UnityEngine;

[Serializable]
public class GameMusic : MonoBehaviour
{

    public GameObject j;
    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
        // Any value other than "True", including an unset key, disables the audio.
        if (PlayerPrefs.GetString("MusicOn") == "True")
            GetComponent<AudioSource>().enabled = true;
        else
            GetComponent<AudioSource>().enabled = false;

        // Scene index 1 plays at full volume; every other scene plays at 0.2.
        if (Application.loadedLevel == 1)
            GetComponent<AudioSource>().volume = 1;
        else
            GetComponent<AudioSource>().volume = 0.2f;
    }


}
