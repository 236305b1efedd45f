/*
 * Shows the bow and arrow once at start, then crossfades to the aim animation on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal8 : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;

    public virtual void  Start()
    {
        bow.SetActive(true);
        arrow.SetActive(true);
    }

    public virtual void  Update()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_aim", 0.2f);
    }
}
