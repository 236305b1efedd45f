/*
 * This loops a lion between idle and roar. It starts idle, roars after 4 seconds with a
 * half-volume sound, returns to idle 1.6 seconds later, and roars again 2 seconds after that. Each
 * cycle after the first lasts 3.6 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class lioni : MonoBehaviour
{
    public AudioClip roarsound;

    public virtual void Start()
    {
        GetComponent<Animation>().CrossFade("idle", 0.2f, PlayMode.StopAll);
        Invoke("anim", 4);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void anim()
    {
        GetComponent<Animation>().CrossFade("roar", 0.2f, PlayMode.StopAll);
        GetComponent<AudioSource>().PlayOneShot(roarsound, 0.5f);
        Invoke("anim2", 1.6f);
    }
    
    public virtual void anim2()
    {
        GetComponent<Animation>().CrossFade("idle", 0.2f, PlayMode.StopAll);
        Invoke("anim", 2);
    }
}
