/*
 * Places the archer and shows one target for the practice level chosen in GuiManager. Each frame
 * it checks GuiManager.practicelevels against 1 to 4 while GuiManager.once is set. On a match it
 * moves ArcherPoint to that level's marker, activates exactly one of the four targets and clears
 * once, so the setup runs a single time per request.
 */
using UnityEngine;

public class practiceControl : MonoBehaviour {

	public GameObject Target1;
	public GameObject Target2;
	public GameObject Target3;
	public GameObject Target4;
	public GameObject ArcherPoint;
	public GameObject ArcherPoint50;
	public GameObject ArcherPoint100;
	public GameObject ArcherPointMov;
	public GameObject ArcherPoint30;
	public static bool isFifty;
	public static bool isactive;

	void  Awake ()
	{
	}

	void Start () 
	{
	} // start
	
	// Update is called once per frame
	void Update () {

		// level -1
		if(GuiManager.practicelevels == 1 && GuiManager.once)
		{
			// Level 1 pairs the ArcherPoint30 marker with Target4; the target numbers do not
			// follow the level numbers.
			ArcherPoint.transform.position = ArcherPoint30.transform.position;
			ArcherPoint.transform.rotation = ArcherPoint30.transform.rotation;
			Target4.SetActive(true);
			Target3.SetActive(false);
			Target2.SetActive(false);
			Target1.SetActive(false);
			
			// Clearing once stops this branch from re-running every frame; a practicelevels value
			// outside 1 to 4 leaves once set and changes nothing.
			GuiManager.once = false;
		} // if
		else if(GuiManager.practicelevels == 2 && GuiManager.once)
		{
			ArcherPoint.transform.position = ArcherPoint50.transform.position;
			ArcherPoint.transform.rotation = ArcherPoint50.transform.rotation;
			Target1.SetActive(true);
			Target4.SetActive(false);
			Target3.SetActive(false);
			Target2.SetActive(false);
			
			GuiManager.once = false;
		} // else if
		else if(GuiManager.practicelevels == 3 && GuiManager.once)
		{
			ArcherPoint.transform.position = ArcherPoint100.transform.position;
			ArcherPoint.transform.rotation = ArcherPoint100.transform.rotation;
			Target2.SetActive(true);
			Target1.SetActive(false);
			Target4.SetActive(false);
			Target3.SetActive(false);
			
			GuiManager.once = false;
		} // else if
		else if(GuiManager.practicelevels == 4 && GuiManager.once)
		{
			ArcherPoint.transform.position = ArcherPointMov.transform.position;
			ArcherPoint.transform.rotation = ArcherPointMov.transform.rotation;
			Target3.SetActive(true);
			Target2.SetActive(false);
			Target1.SetActive(false);
			Target4.SetActive(false);

			GuiManager.once = false;
		} // else if
	} // update
} // class
