/*
 * This plays an endless ambient sound cycle through one AudioSource. Four methods each fire
 * one-shot clips and schedule the next method: wind, then birds, deer, neww and back to wind.
 * Separately, every frame turns the AudioSource on or off from the MusicOn preference.
 */
using System;
using UnityEngine;

[Serializable]
public class liveMenuGUI : MonoBehaviour
{
    public AudioClip windaudio;
    public AudioClip birdsaudio;
    public AudioClip stagAudio;
    public AudioClip WolfAudio;
    public AudioClip bearAudio;
    public AudioClip lionAudio;

    public virtual void Start()
    {
        wind();
    }
    
    public virtual void Update()
    {
        // Any value other than "True" or "False" leaves the component's enabled state as it was.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            ((GetComponent<AudioSource>())).enabled = true;
        }
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            ((GetComponent<AudioSource>())).enabled = false;
        }
    }
    
    public virtual void wind()
    {
        GetComponent<AudioSource>().PlayOneShot(windaudio, 2);
        GetComponent<AudioSource>().PlayOneShot(WolfAudio, 1);
        GetComponent<AudioSource>().PlayOneShot(bearAudio, 1);
        // Random.Range with integer arguments excludes the upper bound, so the gap is 6 or 7 whole
        // seconds, never 8.
        Invoke("birds", UnityEngine.Random.Range(6, 8));
    }
    
    public virtual void birds()
    {
        GetComponent<AudioSource>().PlayOneShot(stagAudio, 1);
        GetComponent<AudioSource>().PlayOneShot(birdsaudio, 2);
        // The same 6-or-7-second gap applies at every step, so a full four-step cycle takes 24 to
        // 28 seconds.
        Invoke("deer", UnityEngine.Random.Range(6, 8));
    }
    
    public virtual void deer()
    {
        GetComponent<AudioSource>().PlayOneShot(windaudio, 1.5f);
        GetComponent<AudioSource>().PlayOneShot(lionAudio, 3);
        Invoke("neww", UnityEngine.Random.Range(6, 8));
    }
    
    public virtual void neww()
    {
        GetComponent<AudioSource>().PlayOneShot(windaudio, 2);
        GetComponent<AudioSource>().PlayOneShot(birdsaudio, 1);
        Invoke("wind", UnityEngine.Random.Range(6, 8));
    }
}
