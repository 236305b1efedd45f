/*
 * Each frame, this looks up five enemy archers by name and measures their distance to this object.
 * When one is closer than 3 units, it schedules the matching EnemN method 10 seconds later. The
 * shared once flag allows only one pending call at a time, and the scheduled method re-arms it.
 * When it fires, the method checks that the enemy is not playing ARCH_Dying; if so, it adds one to
 * controller.noOfDeath and deactivates that enemy. Enemies are checked in order 1 to 5, so if
 * several are close in the same frame, the lowest-numbered one takes the slot.
 */
using System;
using UnityEngine;

[Serializable]
public class getFire : MonoBehaviour
{
    public Transform Fire;
    public float dist;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;
    public bool once;

    public virtual void Start()
    {
        once = true;
    }
    
    public virtual void Update()
    {
        // These lookups run again every frame. GameObject.Find only returns active objects, so an
        // archer deactivated by EnemN reads back as null and is skipped.
        Enemy1 = GameObject.Find("EnemyArcher22");
        Enemy2 = GameObject.Find("EnemyArcher23");
        Enemy3 = GameObject.Find("EnemyArcher24");
        Enemy4 = GameObject.Find("EnemyArcher25");
        Enemy5 = GameObject.Find("EnemyArcher26");
        if (Enemy1 != null)
        {
            // A magnitude is never negative, so Abs leaves it unchanged. dist ends the frame
            // holding the last enemy checked, not the nearest one.
            dist = Mathf.Abs((transform.position - Enemy1.transform.position).magnitude);
            if (dist < 3)
            {
                if (once)
                {
                    // Example: Enemy1 at 2.5 units when once is true starts a 10-second timer.
                    // Until Enem1 runs, no other enemy can be scheduled, however close it is.
                    Invoke("Enem1", 10);
                    once = false;
                }
            }
        }
        if (Enemy2 != null)
        {
            dist = Mathf.Abs((transform.position - Enemy2.transform.position).magnitude);
            if (dist < 3)
            {
                if (once)
                {
                    Invoke("Enem2", 10);
                    once = false;
                }
            }
        }
        if (Enemy3 != null)
        {
            dist = Mathf.Abs((transform.position - Enemy3.transform.position).magnitude);
            if (dist < 3)
            {
                if (once)
                {
                    Invoke("Enem3", 10);
                    once = false;
                }
            }
        }
        if (Enemy4 != null)
        {
            dist = Mathf.Abs((transform.position - Enemy4.transform.position).magnitude);
            if (dist < 3)
            {
                if (once)
                {
                    Invoke("Enem4", 10);
                    once = false;
                }
            }
        }
        if (Enemy5 != null)
        {
            dist = Mathf.Abs((transform.position - Enemy5.transform.position).magnitude);
            if (dist < 3)
            {
                if (once)
                {
                    Invoke("Enem5", 10);
                    once = false;
                }
            }
        }
    }
    
    public virtual void Enem1()
    {
        // If the dying clip is still playing when the timer fires, nothing happens and once stays
        // false. No later enemy is scheduled after that.
        if (!Enemy1.GetComponent<Animation>().IsPlaying("ARCH_Dying"))
        {
            controller.noOfDeath = controller.noOfDeath + 1;
            Enemy1.SetActive(false);
            // once is reset only after the enemy is deactivated, so the next close enemy can start
            // a new 10-second timer.
            once = true;
        }
    }
    
    public virtual void Enem2()
    {
        if (!Enemy2.GetComponent<Animation>().IsPlaying("ARCH_Dying"))
        {
            controller.noOfDeath = controller.noOfDeath + 1;
            Enemy2.SetActive(false);
            once = true;
        }
    }
    
    public virtual void Enem3()
    {
        if (!Enemy3.GetComponent<Animation>().IsPlaying("ARCH_Dying"))
        {
            controller.noOfDeath = controller.noOfDeath + 1;
            Enemy3.SetActive(false);
            once = true;
        }
    }
    
    public virtual void Enem4()
    {
        if (!Enemy4.GetComponent<Animation>().IsPlaying("ARCH_Dying"))
        {
            controller.noOfDeath = controller.noOfDeath + 1;
            Enemy4.SetActive(false);
            once = true;
        }
    }
    
    public virtual void Enem5()
    {
        if (!Enemy5.GetComponent<Animation>().IsPlaying("ARCH_Dying"))
        {
            controller.noOfDeath = controller.noOfDeath + 1;
            Enemy5.SetActive(false);
            once = true;
        }
    }
}
