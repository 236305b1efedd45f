/*
 * Crossfades this character to the aim animation on every frame; nothing is set up at start.
 */
using System;
using UnityEngine;


[Serializable]
public class EnemyNormal6 : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;

    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_aim", 0.2f);

    }
}
