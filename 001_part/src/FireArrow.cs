/*
 * Sets x to 0.3 at start and does no per-frame work.
 */
using System;
using UnityEngine;

[Serializable]
public class FireArrow : MonoBehaviour
{

    public Particle fire;
    public float x;

    public virtual void  Start()
    {
        x = 0.3f;
    }

    public virtual void  Update()
    {
    }
}
