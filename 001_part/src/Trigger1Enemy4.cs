using UnityEngine;

/// <summary>
/// Zone that makes EnemyArcher4d shoot the first time the player walks in;
/// the flag is re-armed when the zone starts (each new play) and by controller on a replay.
/// </summary>
public class Trigger1Enemy4 : MonoBehaviour {

	public static bool isFourTrig = true;

	void Start () {
		isFourTrig = true;
	}

	void OnTriggerEnter (Collider other) {
		if(isFourTrig && (other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Third Person Control" || other.gameObject.tag == "Player")){
			isFourTrig = false;
			GameObject.Find("EnemyArcher4d").GetComponent<ArcherEnemyAI>().enabled = true;
			GameObject.Find("EnemyArcher4d").GetComponent<PatrolBehaviornew>().enabled = false;
		}
	}
}
