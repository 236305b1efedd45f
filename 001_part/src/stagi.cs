/*
 * Loops a stag's idle and horn-attack animations and switches its sound on and off, using Invoke
 * chains started in Start.
 */
using UnityEngine;

public class stagi : MonoBehaviour
{
	void Start () 
	{
		// The audio goes off at 2.5 s, on 5 s later, and off again 2.5 s after that, so it repeats
		// every 7.5 s.
		Invoke("animalSoundSet",2.5f);
		this.GetComponent<Animation>().CrossFade("idle1",0.02f,PlayMode.StopAll);
		Invoke("anim",4f);
	} // start
	
	void Update () 
	{
	}

	public void animalSoundSet()
	{
		this.GetComponent<AudioSource>().enabled = false;
		Invoke("animalSoundSet1",5f);
	} // animalSoundSet
	public void animalSoundSet1()
	{
		this.GetComponent<AudioSource>().enabled = true;
		Invoke("animalSoundSet",2.5f);
	} // animalSoundSet1.....
	public void anim()
	{
		this.GetComponent<Animation>().CrossFade("hornAttack1",0.02f,PlayMode.StopAll);
		Invoke("anim2",4f);
	} // anim

	public void anim2()
	{
		this.GetComponent<Animation>().CrossFade("idle1",0.02f,PlayMode.StopAll);
		Invoke("anim",4f);

	} // anim2

} // class
