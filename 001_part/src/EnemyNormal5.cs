/*
 * Starts with the bow and arrow hidden and crossfades to the looking-around animation every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal5 : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;

    public virtual void  Start()
    {

        bow.SetActive(false);
        arrow.SetActive(false);
    }

    public virtual void  Update()
    {

        gameObject.GetComponent<Animation>().CrossFade("ARCH_looking_around", 0.2f);
        // This is an equality test rather than a threshold, so the weapons appear only while
        // FireButton.Playerhealth is exactly 11, and other values leave them unchanged.
        if (FireButton.Playerhealth == 11)
        {
            {
                bow.SetActive(true);
                arrow.SetActive(true);
            }
        }
    }
}
