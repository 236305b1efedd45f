/*
 * Hides the bow and arrow, then loops three idle animations through chained Invoke calls starting
 * at anim2: standing for 3 seconds, looking around for 4, then talking for 1, an 8-second cycle.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal2 : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;

    public virtual void  Start()
    {
        bow.SetActive(false);
        arrow.SetActive(false);
        Invoke("anim2", 0);
    }

    public virtual void  Update()
    {

    }

    public virtual void  anim1()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_talking", 0.2f);
        Invoke("anim2", 1);
    }

    public virtual void  anim2()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_StandingFree", 0.2f);
        Invoke("anim3", 3);
    }

    public virtual void  anim3()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_looking_around", 0.2f);
        Invoke("anim1", 4);
    }
}
