/*
 * Hides this character's bow and arrow objects once at start; nothing else runs afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal3 : MonoBehaviour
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
    }
}
