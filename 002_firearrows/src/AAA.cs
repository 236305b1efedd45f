using UnityEngine;

/// <summary>
/// Splash scene component: after a fixed delay it loads the scene at build index 1.
/// </summary>
public class AAA : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Up runs once, 3 seconds after Start, unless this object is destroyed first.
		Invoke ("Up", 3);
	}
	void Up(){
		Application.LoadLevel (1);
	}
}
