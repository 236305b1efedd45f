/*
 * Loops an elephant between an idle look-around with its sound and a tusk attack. anim starts the
 * attack 5 seconds after the idle, and anim2 returns to idle 2 seconds later and schedules anim
 * again, so the cycle repeats every 7 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Elephanti : MonoBehaviour
{
    public AudioClip Elesound;
    public virtual void  Start()
    {
        GetComponent<Animation>().CrossFade("idleLookAround", 0.2f, PlayMode.StopAll);
        GetComponent<AudioSource>().PlayOneShot(Elesound, 1);
        Invoke("anim", 5);
    }

    public virtual void  Update()
    {
    }
    public virtual void  anim()
    {
        GetComponent<Animation>().CrossFade("TuskComboAttack", 0.2f, PlayMode.StopAll);
        Invoke("anim2", 2);
    }
    public virtual void  anim2()
    {
        GetComponent<Animation>().CrossFade("idleLookAround", 0.2f, PlayMode.StopAll);
        GetComponent<AudioSource>().PlayOneShot(Elesound, 1);
        Invoke("anim", 5);

    }
}
