using UnityEngine;

public class destroyAnimals : MonoBehaviour {

	public static bool stagInst1 = false;
	public static bool stagInst2 = false;
	public static bool stagInst3 = false;
	public static bool stagInst4 = false;
	public static bool stagInst5 = false;
	
	public static bool isStag11 = false;
	public static bool isStag22 = false;
	public static bool isStag33 = false;
	public static bool isStag44 = false;
	public static bool isStag55 = false;
	
	public static bool isStag1 = false;
	public static bool isStag2 = false;
	public static bool isStag3 = false;
	public static bool isStag4 = false;
	public static bool isStag5 = false;

	// Use this for initialization
	void Start () { 
		isStag1 = false;isStag2 = false;isStag3 =false;isStag4 = false;isStag5 = false;
		isStag11 = false;isStag22 = false;isStag33 = false;isStag44 = false;isStag55 = false;
		stagInst1 = false;stagInst2 = false;stagInst3 = false;stagInst4 = false;stagInst5 = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	void OnCollisionEnter(Collision otherObj){
		if(otherObj.gameObject.tag == "Stag1"){
			stagInst1 = true;isStag11 = false;
			Destroy(otherObj.gameObject);
			
			
		}else if (otherObj.gameObject.tag == "Stag2"){
			stagInst2 = true;isStag22 = false;
			Destroy(otherObj.gameObject);
			
		}else if (otherObj.gameObject.tag == "Stag3"){
			stagInst3 = true;isStag33 = false;
			Destroy(otherObj.gameObject);
			
			
		}else if (otherObj.gameObject.tag == "Stag4"){
			stagInst4 = true;isStag44 = false;
			Destroy(otherObj.gameObject);
			
			
		}else if (otherObj.gameObject.tag == "Stag5"){
			stagInst5 = true;isStag55 = false;
			Destroy(otherObj.gameObject);
			
			
		}
		
	}
}
