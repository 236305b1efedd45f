using UnityEngine;

public class quiverScript : MonoBehaviour {

	public GameObject particleEffect;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collider entering the trigger refills health to the cap of 12 and uses up the pickup.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
		print ("collision occurred.....");
		FireButton.Playerhealth += 12;
		// 12 is the same health cap used for rabbit heals.
		if (FireButton.Playerhealth > 12) FireButton.Playerhealth = 12;
		Instantiate(particleEffect,this.transform.position,this.transform.rotation);
		Destroy(this.gameObject);
	} // OnTriggerEnter
} // class
