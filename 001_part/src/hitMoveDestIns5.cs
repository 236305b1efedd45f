/*
 * This drives the stag tagged Stag5 after FireButton reports a stag hit. A hit on a collider
 * tagged Stag5 schedules stag5Func one second later, which raises destroyAnimals.isStag5. The next
 * frame disables the patrol and moveaway scripts on the current hit object and moves the flag to
 * isStag55. From then on, every frame turns and runs whatever FireButton.hit.collider points to at
 * that moment; no object is stored.
 */
using System;
using UnityEngine;

[Serializable]
public class hitMoveDestIns5 : MonoBehaviour
{
    public CharacterController controller5;
    [NonSerialized]
    public static bool invokeSet;
    [NonSerialized]
    public static GameObject stag5;
    private Vector3 moveDirection;
    public float runSpeed;

    public hitMoveDestIns5()
    {
        moveDirection = Vector3.forward;
        runSpeed = 1;
    }
    
    public virtual void Start()
    {
        invokeSet = true;
        // Seeds FireButton's shared health value for this stag with 2 each time this component
        // starts.
        FireButton.staghealth5 = 2;
    }
    
    public virtual void Update()
    {
        if (destroyAnimals.isStag5)
        {
            // The controller is captured once here, but rotation and animation below re-read
            // FireButton.hit every frame.
            controller5 = (CharacterController)(FireButton.hit.collider.gameObject.GetComponent(typeof(CharacterController)));
            ((PatrolBehaviornew)(FireButton.hit.collider.gameObject.GetComponent(typeof(PatrolBehaviornew)))).enabled = false;
            ((moveaway)FireButton.hit.collider.gameObject.GetComponent(typeof(moveaway))).enabled = false;
            // Clearing isStag5 makes this setup run only once, while isStag55 keeps the run branch
            // active every frame after.
            destroyAnimals.isStag5 = false;
            destroyAnimals.isStag55 = true;
        }
        if (destroyAnimals.isStag55)
        {
            // Only the y angle changes. For example, a player yaw of 150 gives the hit object 60.
            float _eulerAngles = moveaway.player.transform.eulerAngles.y - 90;
            var _eulerAngles1 = FireButton.hit.collider.gameObject.transform.eulerAngles;
            float _y = _eulerAngles;
            _eulerAngles1.y = _y;
            FireButton.hit.collider.gameObject.transform.eulerAngles = _eulerAngles1;
            RunAway5();
        }
        if (FireButton.Stagbool && FireButton.hit.collider.tag == "Stag5")
        {
            if (invokeSet)
            {
                // invokeSet is static and reset only in Start, so each scene allows one delayed
                // call.
                Invoke("stag5Func", 1);
                invokeSet = false;
            }
        }
    }
    
    public virtual void stag5Func()
    {
        destroyAnimals.isStag5 = true;
    }
    
    public virtual void RunAway5()
    {
        print("55555555555555555555555555");
        moveDirection = Vector3.forward;
        moveDirection = transform.TransformDirection(moveDirection);
        // The direction comes from this component's own transform. SimpleMove treats the value as
        // units per second and applies gravity.
        controller5.SimpleMove(moveDirection * (float)40);
        FireButton.hit.collider.gameObject.GetComponent<Animation>().Stop("walk");
        FireButton.hit.collider.gameObject.GetComponent<Animation>().Play("run");
    }
}
