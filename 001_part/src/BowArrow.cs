/*
 * Forces the bow and arrow objects active on every frame, so anything that hides them is undone by
 * the next Update.
 */
using System;
using UnityEngine;

[Serializable]
public class BowArrow : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;

    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
        bow.SetActive(true);
        arrow.SetActive(true);
    }
}
