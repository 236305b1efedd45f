/*
 * This drives the stag tagged Stag1 after FireButton reports a stag hit. A hit on a collider
 * tagged Stag1 schedules stag1Func one second later, which raises destroyAnimals.isStag1. On the
 * next frame, the hit object is stored in stag1, its patrol and moveaway scripts are disabled, and
 * the flag moves to isStag11. From then on, every frame turns the stag relative to the player's
 * yaw and runs it forward.
 */
using System;
using UnityEngine;

[Serializable]
public class hitMoveDestIns1 : MonoBehaviour
{
    public CharacterController controller1;
    [NonSerialized]
    public static bool invokeSet;
    [NonSerialized]
    public static GameObject stag1;
    private Vector3 moveDirection;
    public float runSpeed;

    public hitMoveDestIns1()
    {
        moveDirection = Vector3.forward;
        runSpeed = 1;
    }
    
    public virtual void Start()
    {
        invokeSet = true;
        // Seeds FireButton's shared health value for this stag with 2 each time this component
        // starts.
        FireButton.staghealth1 = 2;
    }
    
    public virtual void Update()
    {
        if (destroyAnimals.isStag1)
        {
            // The stag is taken from FireButton.hit at the frame the flag is seen, which is one
            // second after the hit.
            stag1 = FireButton.hit.collider.gameObject;
            controller1 = (CharacterController)stag1.GetComponent(typeof(CharacterController));
            ((PatrolBehaviornew)stag1.GetComponent(typeof(PatrolBehaviornew))).enabled = false;
            ((moveaway)stag1.GetComponent(typeof(moveaway))).enabled = false;
            // Clearing isStag1 makes this setup run only once, while isStag11 keeps the run branch
            // active every frame after.
            destroyAnimals.isStag1 = false;
            destroyAnimals.isStag11 = true;
        }
        if (destroyAnimals.isStag11)
        {
            // Only the y angle changes. For example, a player yaw of 30 gives the stag -60, which
            // Unity stores as 300.
            float _eulerAngles = moveaway.player.transform.eulerAngles.y - 90;
            var _eulerAngles1 = stag1.transform.eulerAngles;
            float _y = _eulerAngles;
            _eulerAngles1.y = _y;
            stag1.transform.eulerAngles = _eulerAngles1;
            RunAway1();
        }
        if (FireButton.Stagbool && FireButton.hit.collider.tag == "Stag1")
        {
            if (invokeSet)
            {
                // invokeSet is static and reset only in Start, so each scene allows one delayed
                // call.
                Invoke("stag1Func", 1);
                invokeSet = false;
            }
        }
    }
    
    public virtual void stag1Func()
    {
        destroyAnimals.isStag1 = true;
    }
    
    public virtual void RunAway1()
    {
        print("1111111111111111111111111111");
        moveDirection = Vector3.forward;
        moveDirection = transform.TransformDirection(moveDirection);
        // The direction comes from this component's own transform, while the move goes through
        // stag1's controller. SimpleMove treats the value as units per second and applies gravity.
        controller1.SimpleMove(moveDirection * (float)40);
        stag1.GetComponent<Animation>().Stop("walk");
        stag1.GetComponent<Animation>().Play("run");
    }
}
