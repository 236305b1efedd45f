using UnityEngine;

public class sendDog : MonoBehaviour {

	public GameObject Dog;

	public bool check;
	// Use this for initialization
	void Start () {
		
		check = true;
	} // start

	void Update () 
	{
		// if dying animation playerd then DogCOntrol script will be on
		if(this.GetComponent<Animation>().IsPlaying("ARCH_Dying") && check)
		{
			// Each player death takes 0.5 from controller.noOfDeath.
			controller.noOfDeath = controller.noOfDeath - 0.5f;

			if(Dog!= null)
				((DogControl)Dog.GetComponent(typeof(DogControl))).enabled = true;
			check = false;
		} // if
	} // update
} // class
