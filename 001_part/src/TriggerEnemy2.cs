using UnityEngine;

/// <summary>
/// Zone that starts EnemyArcher2b's patrol the first time the player walks in;
/// the flag is re-armed when the zone starts (each new play) and by controller on a replay.
/// </summary>
public class TriggerEnemy2 : MonoBehaviour {

	public static bool isPatrolTrig2 = true;

	void Start () {
		isPatrolTrig2 = true;
	}

	void OnTriggerEnter (Collider other) {
		if(isPatrolTrig2 && (other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Third Person Control" || other.gameObject.tag == "Player")){
			isPatrolTrig2 = false;
			GameObject.Find("EnemyArcher2b").GetComponent<PatrolBehaviornew>().enabled = true;
		}
	}
}
