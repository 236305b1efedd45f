/*
 * Moves this object along its local y axis by speed units every frame, so the actual rate depends
 * on the frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class Translate : MonoBehaviour
{

    public float speed;

    public virtual void  Start()
    {

    }

    public virtual void  Update()
    {
        transform.Translate(0, speed, 0);
    }
}
