using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		// The button covers 30% of the screen, placed at 20% from the top left.
		if(GUI.Button(new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.3f,Screen.height*0.3f),"play"))
			Application.LoadLevel(1);
	}
} // class
