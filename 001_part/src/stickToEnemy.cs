/*
 * Each frame copies stickTo's world position, or while disabled holds the local position recorded
 * at Start.
 */
using UnityEngine;
using System;

[System.Serializable]
public class stickToEnemy : MonoBehaviour {

	public Transform  stickTo;
	
	public bool disabled = false;

	private Vector3 resetPosition ;

	public void Start (){
		resetPosition =  transform.localPosition;
	}

	public void Update () {
		if(disabled)
			transform.localPosition = resetPosition;
		else transform.position=stickTo.position;


	}
}
