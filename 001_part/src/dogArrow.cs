using UnityEngine;

public class dogArrow : MonoBehaviour {

	public GameObject arrow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(gameObject.GetComponent<Animation>().IsPlaying ("Death01")) arrow.SetActive(true);
		if(gameObject.GetComponent<Animation>().IsPlaying ("Death01") || gameObject.GetComponent<Animation>().IsPlaying ("Run") || PlayerPrefs.GetString ("MusicOn") =="False" ) GetComponent<AudioSource>().enabled=false;
	}
}
