/*
 * On entering this object's trigger while PlayerRelativeControl's static crouch flag is set, this
 * switches the player's strafe side. It clears crouch, flips the static left/right flag, shows the
 * arrow for the new side, and swaps which pair of trigger objects is active.
 */
using System;
using UnityEngine;

[Serializable]
public class forTrigger : MonoBehaviour
{
    public GameObject rightTrigger;
    public GameObject leftTrigger;
    public GameObject rightTrigger2;
    public GameObject leftTrigger2;
    public PlayerRelativeControl playerRControl;

    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // Both branches test isCrouch, and the first one clears it, so at most one branch runs per
        // trigger entry.
        if (PlayerRelativeControl.isCrouch && PlayerRelativeControl.isLeft)
        {
            print("left.........");
            // Setting the clip speed to zero freezes the left crouch-strafe animation; the
            // right-side branch does not touch animation.
            GameObject.Find("ArcherPlayer").GetComponent<Animation>()["crouchStrafeLBow"].speed = 0;
            PlayerRelativeControl.isCrouch = false;
            PlayerRelativeControl.isLeft = false;
            playerRControl.RightArrow.SetActive(true);
            rightTrigger.SetActive(true);
            rightTrigger2.SetActive(true);
            leftTrigger.SetActive(false);
            leftTrigger2.SetActive(false);
        }
        if (PlayerRelativeControl.isCrouch && !PlayerRelativeControl.isLeft)
        {
            print("right........");
            PlayerRelativeControl.isCrouch = false;
            PlayerRelativeControl.isLeft = true;
            playerRControl.LeftArrow.SetActive(true);
            leftTrigger.SetActive(true);
            leftTrigger2.SetActive(true);
            rightTrigger.SetActive(false);
            rightTrigger2.SetActive(false);
        }
    }
}
