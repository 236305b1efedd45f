using UnityEngine;

/// <summary>
/// Zone that makes EnemyArcher3c shoot the first time the player walks in;
/// the flag is re-armed when the zone starts (each new play) and by controller on a replay.
/// </summary>
public class Trigger1Enemy3 : MonoBehaviour {

	public static bool isThreeTrig = true;

	void Start () {
		isThreeTrig = true;
	}

	void OnTriggerEnter (Collider other) {
		if(isThreeTrig && (other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Third Person Control" || other.gameObject.tag == "Player")){
			isThreeTrig = false;
			GameObject.Find("EnemyArcher3c").GetComponent<ArcherEnemyAI>().enabled = true;
			GameObject.Find("EnemyArcher3c").GetComponent<PatrolBehaviornew>().enabled = false;
		}
	}
}
