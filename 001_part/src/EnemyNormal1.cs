/*
 * Hides the bow and arrow, then loops three idle animations through chained Invoke calls: talking
 * for 1 second, standing for 6, then looking around for 4, an 11-second cycle.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal1 : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;

    public virtual void  Start()
    {
        bow.SetActive(false);
        arrow.SetActive(false);
        Invoke("anim1", 0);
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
        Invoke("anim3", 6);
    }

    public virtual void  anim3()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_looking_around", 0.2f);
        Invoke("anim1", 4);
    }
}
