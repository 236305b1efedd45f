using UnityEngine;

/// <summary>
/// Zone that makes EnemyArcher1a shoot the first time the player walks in;
/// the flag is re-armed when the zone starts (each new play) and by controller on a replay.
/// </summary>
public class Trigger1Enemy1 : MonoBehaviour {

	public static bool isOneTrig = true;

	void Start () {
		isOneTrig = true;
	}

	void OnTriggerEnter (Collider other) {
		if(isOneTrig && (other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Third Person Control" || other.gameObject.tag == "Player")){
			isOneTrig = false;
			GameObject.Find("EnemyArcher1a").GetComponent<ArcherEnemyAI>().enabled = true;
			GameObject.Find("EnemyArcher1a").GetComponent<PatrolBehaviornew>().enabled = false;
		}
	}
}
