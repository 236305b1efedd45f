/*
 * This drives the stag tagged Stag2 after FireButton reports a stag hit. A hit on a collider
 * tagged Stag2 schedules stag2Func one second later, which raises destroyAnimals.isStag2. On the
 * next frame, the hit object is stored in stag2, its patrol and moveaway scripts are disabled, and
 * the flag moves to isStag22. From then on, every frame turns the stag relative to the player's
 * yaw and runs it forward.
 */
using System;
using UnityEngine;

[Serializable]
public class hitMoveDestIns2 : MonoBehaviour
{
    public CharacterController controller2;
    [NonSerialized]
    public static bool invokeSet;
    [NonSerialized]
    public static GameObject stag2;
    private Vector3 moveDirection;
    public float runSpeed;

    public hitMoveDestIns2()
    {
        moveDirection = Vector3.forward;
        runSpeed = 1;
    }
    
    public virtual void Start()
    {
        // Seeds FireButton's shared health value for this stag with 2 each time this component
        // starts.
        FireButton.staghealth2 = 2;
        invokeSet = true;
    }
    
    public virtual void Update()
    {
        if (destroyAnimals.isStag2)
        {
            // The stag is taken from FireButton.hit at the frame the flag is seen, which is one
            // second after the hit.
            stag2 = FireButton.hit.collider.gameObject;
            controller2 = (CharacterController)stag2.GetComponent(typeof(CharacterController));
            ((PatrolBehaviornew)stag2.GetComponent(typeof(PatrolBehaviornew))).enabled = false;
            ((moveaway)stag2.GetComponent(typeof(moveaway))).enabled = false;
            // Clearing isStag2 makes this setup run only once, while isStag22 keeps the run branch
            // active every frame after.
            destroyAnimals.isStag2 = false;
            destroyAnimals.isStag22 = true;
        }
        if (destroyAnimals.isStag22)
        {
            // Only the y angle changes. For example, a player yaw of 200 gives the stag 110.
            float _eulerAngles = moveaway.player.transform.eulerAngles.y - 90;
            var _eulerAngles1 = stag2.transform.eulerAngles;
            float _y = _eulerAngles;
            _eulerAngles1.y = _y;
            stag2.transform.eulerAngles = _eulerAngles1;
            RunAway2();
        }
        if (FireButton.Stagbool && FireButton.hit.collider.tag == "Stag2")
        {
            if (invokeSet)
            {
                // invokeSet is static and reset only in Start, so each scene allows one delayed
                // call.
                Invoke("stag2Func", 1);
                invokeSet = false;
            }
        }
    }
    
    public virtual void stag2Func()
    {
        destroyAnimals.isStag2 = true;
    }
    
    public virtual void RunAway2()
    {
        print("22222222222222222222");
        moveDirection = Vector3.forward;
        moveDirection = transform.TransformDirection(moveDirection);
        // The direction comes from this component's own transform, while the move goes through
        // stag2's controller. SimpleMove treats the value as units per second and applies gravity.
        controller2.SimpleMove(moveDirection * (float)40);
        stag2.gameObject.GetComponent<Animation>().Stop("walk");
        stag2.GetComponent<Animation>().Play("run");
    }
}
