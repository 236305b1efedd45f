/*
 * Draws a 400 by 400 scroll view over content 800 tall, holding four 100-pixel image buttons
 * stacked from y 0 to 400; scrollPosition keeps the offset between OnGUI calls.
 */
using UnityEngine;

public class scrollview : MonoBehaviour {

	public Vector2 scrollPosition = Vector2.zero;
	public Texture image1;
	public Texture image2;
	public Texture image3;
	public Texture image4;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{

		scrollPosition = GUI.BeginScrollView(new Rect(0,0 ,400,400), scrollPosition,new Rect(0,0,400,800));
		GUI.Button(new Rect(0,0,100,100),image1);
		GUI.Button(new Rect(0,100,100,100),image2);
		GUI.Button(new Rect(0,200,100,100),image3);
		GUI.Button(new Rect(0,300,100,100),image4);
		
		
		
		GUI.EndScrollView();

	}// onGui
} // class
