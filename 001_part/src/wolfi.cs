/*
 * Loops a wolf through idle, howl and bite animations with sounds, each step scheduling the next
 * by Invoke.
 */
using UnityEngine;

public class wolfi : MonoBehaviour {
	public AudioClip howlsound;
	public AudioClip attacksound;
	void Start () {

		this.GetComponent<Animation>().CrossFade("idleLookAround",0.2f,PlayMode.StopAll);
		// Each cycle runs idle for 4 s, howl for 3 s and bite for 1.5 s, then returns to idle, 8.5
		// s per loop.
		Invoke("anim",4f);

	} // start
	
	void Update () 
	{
	}

	public void anim()
	{
		this.GetComponent<Animation>().CrossFade("howl",0.2f,PlayMode.StopAll);
		this.GetComponent<AudioSource>().PlayOneShot(howlsound,.5f);
		Invoke("anim2",3f);
	} // anim
	public void anim2()
	{
		this.GetComponent<Animation>().CrossFade("standBite",0.2f,PlayMode.StopAll);
		this.GetComponent<AudioSource>().PlayOneShot(attacksound,.5f);
		Invoke("anim3",1.5f);
	} // anim2

	public void anim3()
	{
		this.GetComponent<Animation>().CrossFade("idleLookAround",0.2f,PlayMode.StopAll);
		Invoke("anim",4f);
	} // anim3
} // class
