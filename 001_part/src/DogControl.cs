/*
 * Drives a dog that stops patrolling and runs a timed attack once the player is within 1.5 units.
 * Start hides myCam and schedules a slow-motion shot 2 seconds later. myCamActive sets timeScale
 * to 0.2, shows the camera and sets check so that Update re-enables PatrolBehaviornew;
 * myCamDeactive then restores normal time. The attack is a chain of Invoke calls, SwingLeft, then
 * SwingRight, then Thrust, each one second apart, started only once because isSwing is cleared.
 */
using System;
using UnityEngine;

[Serializable]
public class DogControl : MonoBehaviour
{

    public GameObject myCam;
    public float dist;
    public Transform player;
    public bool check;
    public bool isThrust;
    public bool isSwing;
    /// <summary>
    /// Static, so one flag is shared by every DogControl and set by whichever dog reaches the
    /// player first.
    /// </summary>
    [NonSerialized]
    public static bool isTrigger;

    public virtual void  Start()
    {
        myCam.SetActive(false);

        check = false;
        isThrust = false;
        isSwing = true;
        isTrigger = false;
        Invoke("myCamActive", 2.0f);
    }

    public virtual void  Update()
    {
        dist = (player.position - transform.position).magnitude;
        if (dist < 1.5f)
        {
            isTrigger = true;
            ((PatrolBehaviornew)gameObject.GetComponent(typeof(PatrolBehaviornew))).enabled = false;


            if (isSwing)
            {
                Invoke("SwingLeft", 0);
                isSwing = false;
            }
            // Once Thrust has set isThrust, Fight Idle is crossfaded on every frame the player
            // stays in range.
            if (isThrust)
                gameObject.GetComponent<Animation>().CrossFade("Fight Idle", 0.4f, PlayMode.StopAll);
        }
        if (check)
        {
            ((PatrolBehaviornew)gameObject.GetComponent(typeof(PatrolBehaviornew))).enabled = true;
            check = false;
        }
    }

    public virtual void  myCamActive()
    {
        Time.timeScale = 0.2f;
        myCam.SetActive(true);
        check = true;
        // Invoke delays run on scaled time, so at timeScale 0.2 this 0.8-second delay lasts about
        // 4 real seconds.
        Invoke("myCamDeactive", 0.8f);

    }

    public virtual void  myCamDeactive()
    {
        myCam.SetActive(false);
        Time.timeScale = 1;
    }

    public virtual void  SwingLeft()
    {
        gameObject.GetComponent<Animation>().CrossFade("Jump High", 0.4f, PlayMode.StopAll);
        Invoke("SwingRight", 1.0f);
    }

    public virtual void  SwingRight()
    {
        gameObject.GetComponent<Animation>().CrossFade("Attack", 0.4f, PlayMode.StopAll);
        Invoke("Thrust", 1.0f);
    }
    public virtual void  Thrust()
    {
        isThrust = true;
    }
}
