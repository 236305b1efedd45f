/*
 * Controls a swordsman who starts the scene in slow motion with the GUI hidden. After a timed
 * delay it destroys the object named SwordmanCam, shows the GUI and restores normal time. When the
 * player comes within 2 units, it disables its patrol component and runs SwingLeft, SwingRight and
 * Thrust one second apart. From then on it plays the thrust and sets controller.MAX_HEALTH to -1
 * on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyNormal10 : MonoBehaviour
{

    public GameObject bow;
    public GameObject arrow;
    public GameObject sword;
    public float dist;
    public GameObject myCam;
    private GameObject myCamClone;
    public Transform player;
    public bool check;
    [NonSerialized]
    public static bool isTrigger;
    public bool isThrust;
    public bool isSwing;

    public virtual void  Start()
    {
        Time.timeScale = 0.2f;
        check = true;
        bow.SetActive(false);
        arrow.SetActive(false);
        sword.SetActive(true);
        isThrust = false;
        isSwing = true;
        isTrigger = false;
        GameController.isGUI = false;
        // Delays are in scaled time at 0.2, so myCamActive fires about 10 real seconds in, and
        // myCamDeactive follows 1.2 scaled seconds, about 6 real seconds, later.
        Invoke("myCamActive", 2);


    }

    public virtual void  Update()
    {
        dist = (player.position - transform.position).magnitude;
        if (dist < 2)
        {
            isTrigger = true;
            ((PatrolBehaviornewlivemenu)gameObject.GetComponent(typeof(PatrolBehaviornewlivemenu))).enabled = false;
            if (isSwing)
            {
                Invoke("SwingLeft", 0);
                isSwing = false;
            }
        }
        // isThrust is not cleared in this class, so once Thrust runs, the crossfade and the health
        // assignment repeat every frame.
        if (isThrust)
        {
            gameObject.GetComponent<Animation>().CrossFade("ARCH_thrust", 0.4f, PlayMode.StopAll);
            controller.MAX_HEALTH = -1;
        }
        // check starts true, so the patrol component is enabled on the first Update; after that,
        // check stays false unless it is set again.
        if (check)
        {
            ((PatrolBehaviornewlivemenu)gameObject.GetComponent(typeof(PatrolBehaviornewlivemenu))).enabled = true;
            check = false;
        }
    }


    public virtual void  myCamActive()
    {
        Invoke("myCamDeactive", 1.2f);
    }

    public virtual void  myCamDeactive()
    {
        Destroy(GameObject.Find("SwordmanCam"));
        GameController.isGUI = true;
        Time.timeScale = 1;
    }

    public virtual void  SwingLeft()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_swing_left", 0.4f, PlayMode.StopAll);
        Invoke("SwingRight", 1.0f);
    }

    public virtual void  SwingRight()
    {
        gameObject.GetComponent<Animation>().CrossFade("ARCH_swing_right", 0.4f, PlayMode.StopAll);

        Invoke("Thrust", 1.0f);
    }
    public virtual void  Thrust()
    {
        isThrust = true;
    }
}
