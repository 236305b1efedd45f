using UnityEngine;

/// <summary>
/// Spawns two rabbits and five stags at fixed markers, heals the player when a rabbit dies, and
/// respawns stags when destroyAnimals raises their flags.
/// </summary>
public class newController : MonoBehaviour {

	public bool israbbit;
	public GameObject rabbit1;
	public GameObject rabbit2;
	public GameObject stag1;
	public GameObject stag2;
	public GameObject stag3;
	public GameObject stag4;
	public GameObject stag5;
	public Transform stag1T;
	public Transform stag2T;
	public Transform stag3T;
	public Transform stag4T;
	public Transform stag5T;

	void Start () {
		// Gate shared by both rabbits: while false, no rabbit death heals or respawns, so at most
		// one rabbit kill counts every 5 seconds.
		israbbit = true;
		// rabbit spawn
		Instantiate(rabbit1,stag1T.transform.position,stag1T.transform.rotation);
		// Both rabbits share the stag1T marker, so they spawn on the same spot.
		Instantiate(rabbit2,stag1T.transform.position,stag1T.transform.rotation);
		
		// standing stags in trailer
		Instantiate(stag1,stag1T.transform.position,stag1T.transform.rotation);
		Instantiate(stag2,stag2T.transform.position,stag2T.transform.rotation);
		Instantiate(stag3,stag3T.transform.position,stag3T.transform.rotation);
		Instantiate(stag4,stag4T.transform.position,stag4T.transform.rotation);
		Instantiate(stag5,stag5T.transform.position,stag5T.transform.rotation);
	} // start

	void Update () {

		// death animation is playing: heal player, respawn rabbit and wait 5 seconds before the next one
		if(GameObject.Find("RABBIT1(Clone)").GetComponent<Animation>().IsPlaying("death") && israbbit)
		{
			FireButton.Playerhealth += 4;
			// Health is capped at 12; for example 10 + 4 gives 14, which is clamped back to 12.
			if (FireButton.Playerhealth > 12) FireButton.Playerhealth = 12;
			Instantiate(rabbit1,stag1T.transform.position,stag1T.transform.rotation);
			israbbit = false;
			// The gate stays down while the death animation keeps playing, so one death is not
			// counted again on later frames.
			Invoke("israbbitFunc",5f);
		} // if

		// death animation is playing: heal player, respawn rabbit and wait 5 seconds before the next one
		if(GameObject.Find("RABBIT2(Clone)").GetComponent<Animation>().IsPlaying("death") && israbbit)
		{
			FireButton.Playerhealth += 4;
			if (FireButton.Playerhealth > 12) FireButton.Playerhealth = 12;
			Instantiate(rabbit2,stag1T.transform.position,stag1T.transform.rotation);
			israbbit = false;
			Invoke("israbbitFunc",5f);
		} // if


		// respawn stag after it dies
		if (destroyAnimals.stagInst1)
		{
			Instantiate(stag1,stag1T.transform.position,stag1T.transform.rotation);
			destroyAnimals.stagInst1 = false;
		} // iff

		// respawn stag after it dies
		if (destroyAnimals.stagInst2)
		{
			Instantiate(stag2,stag2T.transform.position,stag2T.transform.rotation);
			destroyAnimals.stagInst2 = false;
		} // iff

		// respawn stag after it dies
		if (destroyAnimals.stagInst3)
		{
			Instantiate(stag3,stag3T.transform.position,stag3T.transform.rotation);
			destroyAnimals.stagInst3 = false;
		} // iff

		// respawn stag after it dies
		if (destroyAnimals.stagInst4)
		{
			Instantiate(stag4,stag4T.transform.position,stag4T.transform.rotation);
			destroyAnimals.stagInst4 = false;
		} // iff

		// respawn stag after it dies
		if (destroyAnimals.stagInst5)
		{
			Instantiate(stag5,stag5T.transform.position,stag5T.transform.rotation);
			destroyAnimals.stagInst5 = false;
		} // iff
	} // update

	void israbbitFunc()
	{
		// Reopens the rabbit gate 5 seconds after a kill.
		israbbit = true;
	} // israbbitFunc
} // class
