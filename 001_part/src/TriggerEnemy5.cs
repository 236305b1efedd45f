using UnityEngine;

/// <summary>
/// Zone that starts EnemyArcher5e's patrol the first time the player walks in;
/// the flag is re-armed when the zone starts (each new play) and by controller on a replay.
/// </summary>
public class TriggerEnemy5 : MonoBehaviour {

	public static bool isPatrolTrig5 = true;

	void Start () {
		isPatrolTrig5 = true;
	}

	void OnTriggerEnter (Collider other) {
		if(isPatrolTrig5 && (other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Third Person Control" || other.gameObject.tag == "Player")){
			isPatrolTrig5 = false;
			GameObject.Find("EnemyArcher5e").GetComponent<PatrolBehaviornew>().enabled = true;
		}
	}
}
