/*
 * This makes an animal flee the player. Each frame, CheckStatus finds the object tagged Player,
 * stores it in the static player field, and sets the status. The status is Scared when the player
 * is closer than scaredDistance or FireButton.stagExcited is set, and idle when the player is
 * farther than awareDistance. Between those two distances the previous status is kept. Update then
 * either plays walk, or disables patrolB and runs forward. The static player field is also read by
 * the hitMoveDestIns scripts.
 */
using System;
using UnityEngine;

[Serializable]
public class moveaway : MonoBehaviour
{
    /// <summary>
    /// Latches a one-time turn: the next scare copies the player's yaw onto this object once. It is
    /// re-armed only on returning to idle.
    /// </summary>
    public bool distLimit;
    public PatrolBehaviornew patrolB;
    public Animation modelAnimation;
    public float awareDistance;
    public float scaredDistance;
    [NonSerialized]
    public static Transform player;
    public float currentDist;
    public float dist;
    public float dist1;
    public float dist2;
    public float dist3;
    public float dist4;
    public float dist5;
    public float runSpeed;
    private AIStatus status;
    public CharacterController controller;
    private Vector3 moveDirection;

    public moveaway()
    {
        // With these defaults, the animal scares under 4 units and calms beyond 8. Between 4 and
        // 8, the status does not change.
        awareDistance = 8;
        scaredDistance = 4;
        runSpeed = 50;
        status = AIStatus.idle;
        moveDirection = Vector3.forward;
    }

    public virtual void Awake()
    {
        this.controller = (CharacterController)(GetComponent(typeof(CharacterController)));
    }
    
    public virtual void Update()
    {
        CheckStatus();
        switch (status)
        {
            case AIStatus.idle:
                idle();
                break;
            case AIStatus.Scared:
                RunAway();
                break;
        }
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // On any trigger contact, this object turns to the player's yaw minus 90 degrees. For
        // example, a player yaw of 100 gives 10.
        float _eulerAngles = player.transform.eulerAngles.y - 90;
        var _eulerAngles1 = transform.eulerAngles;
        float _y = _eulerAngles;
        _eulerAngles1.y = _y;
        transform.eulerAngles = _eulerAngles1;
    }
    
    public virtual void idle()
    {
        GetComponent<Animation>().Stop("run");
        GetComponent<Animation>().Play("walk");
    }
    
    public virtual void RunAway()
    {
        moveDirection = Vector3.forward;
        // The direction is this object's forward in world space. SimpleMove ignores the vertical
        // part and applies gravity itself.
        moveDirection = transform.TransformDirection(moveDirection);
        // 50 units per second; SimpleMove applies the frame time.
        moveDirection *= runSpeed;
        this.controller.SimpleMove(moveDirection);
        GetComponent<Animation>().Stop("idle1");
        GetComponent<Animation>().Stop("walk");
        GetComponent<Animation>().Play("run");
    }
    
    public virtual void CheckStatus()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The distance is three-dimensional, so height differences count too.
        dist = (player.position - transform.position).magnitude;
        // Example with the defaults: at 3 units the animal turns scared, at 6 it keeps its current
        // state, and at 9 it returns to idle.
        if (dist < scaredDistance || FireButton.stagExcited)
        {
            if (distLimit)
            {
                // Copying the player's yaw makes the animal face the same way the player looks, so
                // it runs straight away from the player's view.
                float _eulerAngles = player.eulerAngles.y;
                var _eulerAngles1 = transform.eulerAngles;
                float _y = _eulerAngles;
                _eulerAngles1.y = _y;
                transform.eulerAngles = _eulerAngles1;
                distLimit = false;
            }
            (this.patrolB).enabled = false;
            status = AIStatus.Scared;
        }
        else if (!(dist <= awareDistance))
        {
            distLimit = true;
            (this.patrolB).enabled = true;
            status = AIStatus.idle;
        }
    }
}
