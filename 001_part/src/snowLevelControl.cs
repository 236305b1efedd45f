/*
 * Populates the snow level when it starts by setting three static flags and instantiating every
 * prefab at its marker transform. Each of the six wolves gets its own marker. wolf11 and quiver11
 * are each placed twice, and bear11 and bear22 once each.
 */
using UnityEngine;

public class snowLevelControl : MonoBehaviour {

	// reference to get cashes
	public GameObject wolf11;
	public GameObject bear11;
	public GameObject quiver11;

	// reference fetchers.........
	public GameObject bear22;

	// to get player...
	public static Transform player;
	/// <summary>
	/// These are static, so they are shared by every instance and readable from other scripts; the
	/// shown code only sets them true in Start.
	/// </summary>
	public static bool instWolf;
	public static bool instBear;
	public static bool instQuiver;
	public GameObject wolf1;
	public GameObject wolf2;
	public GameObject wolf3;
	public GameObject wolf4;
	public GameObject wolf5;
	public GameObject wolf6;
	public Transform wolf11T;
	public Transform bear11T;
	public Transform quiver11T;
	public Transform wolf22T;
	public Transform bear22T;
	public Transform quiver22T;
	public Transform wolf1T;
	public Transform wolf2T;
	public Transform wolf3T;
	public Transform wolf4T;
	public Transform wolf5T;
	public Transform wolf6T;
	// Use this for initialization.............
	void Start () {
		instWolf = true;
		instBear = true;
		instQuiver = true;

		Instantiate(wolf1,wolf1T.transform.position,wolf1T.transform.rotation);
		Instantiate(wolf2,wolf2T.transform.position,wolf2T.transform.rotation);
		Instantiate(wolf3,wolf3T.transform.position,wolf3T.transform.rotation);
		Instantiate(wolf4,wolf4T.transform.position,wolf4T.transform.rotation);
		Instantiate(wolf5,wolf5T.transform.position,wolf5T.transform.rotation);
		Instantiate(wolf6,wolf6T.transform.position,wolf6T.transform.rotation);
		
		Instantiate(wolf11,wolf11T.transform.position,wolf11T.transform.rotation);
		Instantiate(bear11,bear11T.transform.position,bear11T.transform.rotation);
		Instantiate(quiver11,quiver11T.transform.position,quiver11T.transform.rotation);
		// The second group reuses the wolf11 and quiver11 prefabs at the 22 markers, but takes the
		// separate bear22 prefab.
		Instantiate(wolf11,wolf22T.transform.position,wolf22T.transform.rotation);
		Instantiate(bear22,bear22T.transform.position,bear22T.transform.rotation);
		Instantiate(quiver11,quiver22T.transform.position,quiver22T.transform.rotation);
	}

} // class
