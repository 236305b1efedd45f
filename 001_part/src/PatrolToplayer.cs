using UnityEngine;

/// <summary>
/// The wolf's chase: while enabled it faces the object tagged Player and runs forward at it.
/// wolfAI turns it on when the player comes within 15 units and off within 1.5 to bite.
/// </summary>
public class PatrolToplayer : MonoBehaviour {

	public float speed = 5f;
	public AnimationClip runAnim;

	void Update () {
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		// Turns about the vertical only, so the wolf stays upright on slopes.
		transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		if(!GetComponent<Animation>().IsPlaying(runAnim.name))
			GetComponent<Animation>().CrossFade(runAnim.name,0.2f,PlayMode.StopAll);
	}
}
