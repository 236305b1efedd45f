/*
 * This points this object at one of three targets on a timer. It faces FirstPoint at start,
 * SecondPoint after 3 seconds and ThirdPoint after 5 seconds. While ThirdPoint is active, it also
 * slows the game clock to 0.7.
 */
using System;
using UnityEngine;

[Serializable]
public class lookat : MonoBehaviour
{
    public GameObject FirstPoint;
    public GameObject SecondPoint;
    public GameObject ThirdPoint;
    public bool isPoint1;
    public bool isPoint2;
    public bool isPoint3;

    public virtual void Start()
    {
        isPoint1 = true;
        isPoint2 = false;
        isPoint3 = false;
        // The calls are scheduled out of order but fire by delay, so enemy3 runs at 3 seconds and
        // enemy5 at 5.
        Invoke("enemy5", 5);
        Invoke("enemy3", 3);
    }
    
    public virtual void Update()
    {
        if (isPoint2)
        {
            transform.LookAt(SecondPoint.transform);
        }
        if (isPoint3)
        {
            transform.LookAt(ThirdPoint.transform);
            // Time.timeScale is global, so the slowdown affects the whole game. It is reapplied
            // every frame while isPoint3 holds.
            Time.timeScale = 0.7f;
        }
        if (isPoint1)
        {
            transform.LookAt(FirstPoint.transform);
        }
    }
    
    public virtual void enemy3()
    {
        // Each switch method sets all three flags, so exactly one target is active after it runs.
        isPoint1 = false;
        isPoint2 = true;
        isPoint3 = false;
    }
    
    public virtual void enemy5()
    {
        isPoint1 = false;
        isPoint2 = false;
        isPoint3 = true;
    }
}
