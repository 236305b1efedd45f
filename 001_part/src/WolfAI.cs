using UnityEngine;

public class wolfAI : MonoBehaviour {

	private Vector3 moveDirection = Vector3.forward;

	public Transform bleedingPlace;
	public static Transform player;

	public GameObject bloodprefab;
	public PatrolToplayer patrolnew;
	public PatrolBehaviornew patrol;
	public AnimationClip dieAnim;
	public AudioClip wolfattack;
	public float dist;

	void Start()
	{
		if(PlayerPrefs.GetString("MusicOn") == "False")
			this.transform.gameObject.GetComponent<AudioSource>().enabled = false;


	} // start
	void Update()
	{
		// Both lookups run every frame and throw if the blood object or a Player-tagged object is
		// missing.
		bleedingPlace = GameObject.Find("blood").transform;
		
		player = GameObject.FindGameObjectWithTag("Player").transform;
		
		dist = (player.position - this.transform.position).magnitude; 
		
		// wolf will start running behind player if player is in certian distance
		if(dist < 15f)
		{
			this.transform.LookAt(player);
			patrolnew.enabled = true;
			patrol.enabled = false;
			
			// to stop idle wolf sounds......
			// A disabled source is silent, so the attack plays apart from it, once, as it goes off.
			if(PlayerPrefs.GetString("MusicOn") == "True" && this.GetComponent<AudioSource>().enabled)
				AudioSource.PlayClipAtPoint(wolfattack, transform.position, 1f);
			((AudioSource)this.gameObject.GetComponent(typeof(AudioSource))).enabled = false;

		} // if
		
		// if wolf is near to player then it starts attack
		if(dist < 1.5f)
		{
			//wolf will play bite animation when attack starts
			patrolnew.enabled = false;
			this.GetComponent<Animation>().Play("standBite",PlayMode.StopAll);
			GameObject bloodClone;
			bloodClone = Instantiate(bloodprefab,bleedingPlace.position,bleedingPlace.rotation) as GameObject;
			// Blood disappears after 0.1 seconds.
			Destroy(bloodClone,0.1f);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(dieAnim.name,0.2f,PlayMode.StopAll);

			// A new Invoke is queued on every frame the wolf stays in range.
			Invoke("gameover",1.5f);
		} // if for attack
		
		//wolf will play bite animation when attack starts
		if(dist < 1.5f)
		{
			patrolnew.enabled = false;
			this.GetComponent<Animation>().Play("standBite",PlayMode.StopAll);
			GameObject bloodClone;
			bloodClone = Instantiate(bloodprefab,bleedingPlace.position,bleedingPlace.rotation) as GameObject;
			Destroy(bloodClone,0.1f);
			GameObject.Find("ArcherPlayer").GetComponent<Animation>().CrossFade(dieAnim.name,0.2f,PlayMode.StopAll);
			
			Invoke("gameover",1.5f);
		} // if for attack
	} // update

	public void gameover()
	{
		GameController.levelFailed = true;

	}
} // class
