/*
 * While the ARCH_Run animation plays and music is on, enables this AudioSource and assigns the
 * horse voice clip to it each frame. It does not call Play, and nothing in this class disables the
 * source again.
 */
using System;
using UnityEngine;

[Serializable]
public class HorseRun : MonoBehaviour
{

    public AudioClip horsVoice;
    public AudioClip horsWalkSound;

    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
        if (gameObject.GetComponent<Animation>().IsPlaying("ARCH_Run"))
        {
    
            	if(PlayerPrefs.GetString("MusicOn") == "True"){
            (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).enabled = true;
            gameObject.GetComponent<AudioSource>().clip = horsVoice;
        }
    }
    }
}
