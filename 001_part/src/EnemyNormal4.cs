/*
 * Shows the sword and hides the bow and arrow at start, then crossfades to the parry animation on
 * every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal4 : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;
    public GameObject Sword;

    public virtual void  Start()
    {
        bow.SetActive(false);
        arrow.SetActive(false);
        Sword.SetActive(true);
    }

    public virtual void  Update()
    {

        gameObject.GetComponent<Animation>().CrossFade("ARCH_parry", 0.2f);

    }
}
