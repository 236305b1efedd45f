using UnityEngine;

public class dogFindScript : MonoBehaviour
{
	public static Transform player;
	public float dist;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		player =  GameObject.FindGameObjectWithTag ("Player").transform;
		dist = (player.position - transform.position).magnitude;
		if(!(dist >= 4)) Invoke ("missionComplete", 1.5f);
	}

	public void missionComplete ()
	{
		GameController.missionComplete = true;
	}
}
