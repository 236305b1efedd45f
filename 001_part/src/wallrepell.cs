using UnityEngine;

public class wallrepell : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) 
	{
		print ("wall Trigger.......");
		// Nudges the entering object 0.002 units back along its own z axis, once on each entry.
		other.gameObject.transform.Translate(0,0,-.002f);

	} // OnTriggerEnter
} // class
