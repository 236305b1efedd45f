using UnityEngine;

/// <summary>
/// The main menu (scene 1): music switch, level list and practice list. Its statics tell the level
/// and practice scenes what was chosen. The practice scene holds one too, so the chain prefs
/// stepped by its cleared screen move the archer on.
/// </summary>
public class GuiManager : MonoBehaviour {

	public static int checkPoint;
	public static int practicelevels;
	public static bool isReplay;
	public static bool Levels;
	public static bool isPractice;
	public static bool otherbuttons;
	public static bool once;

	private bool practiceList;

	void Start () {
		// Each start: sound back on after a muted pause or fail screen, and no fire arrows until
		// controller reaches checkpoint 5.
		AudioListener.volume = 1;
		PlayerPrefs.SetString("CheckPoint5","no");
		// First start: the values the other scripts compare against.
		if(!PlayerPrefs.HasKey("MusicOn")){
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.SetString("LEVEL2","false");
			PlayerPrefs.SetString("LEVEL3","false");
			PlayerPrefs.SetString("LEVEL4","false");
			PlayerPrefs.SetString("LEVEL5","false");
			PlayerPrefs.SetString("50m","false");
			PlayerPrefs.SetString("100m","false");
			PlayerPrefs.SetString("move","false");
			PlayerPrefs.SetString("thirty","no");
			PlayerPrefs.SetString("fifty","no");
			PlayerPrefs.SetString("hundred","no");
			PlayerPrefs.SetString("mov","no");
			PlayerPrefs.Save();
		}
	}

	void Update () {
		// In the practice scene the chain pref that reads "yes" picks the distance; a change
		// makes practiceControl place the archer again.
		if(Application.loadedLevel == 4){
			int level = 0;
			if(PlayerPrefs.GetString("thirty") == "yes") level = 1;
			else if(PlayerPrefs.GetString("fifty") == "yes") level = 2;
			else if(PlayerPrefs.GetString("hundred") == "yes") level = 3;
			else if(PlayerPrefs.GetString("mov") == "yes") level = 4;
			if(level != 0 && level != practicelevels){
				practicelevels = level;
				once = true;
			}
		}
	}

	void OnGUI () {
		if(Application.loadedLevel != 1)
			return;
		float SW = Screen.width;
		float SH = Screen.height;

		if(GUI.Button(new Rect(SW * 0.1f, SH * 0.2f, SW * 0.2f, SH * 0.12f), "Levels")){
			Levels = true;
			practiceList = false;
		}
		if(GUI.Button(new Rect(SW * 0.1f, SH * 0.4f, SW * 0.2f, SH * 0.12f), "Practice")){
			practiceList = true;
			Levels = false;
		}
		if(GUI.Button(new Rect(SW * 0.1f, SH * 0.6f, SW * 0.2f, SH * 0.12f), "Music")){
			string on = PlayerPrefs.GetString("MusicOn") == "True" ? "False" : "True";
			PlayerPrefs.SetString("MusicOn",on);
			PlayerPrefs.SetString("SoundOn",on);
			PlayerPrefs.Save();
		}

		if(Levels){
			// Level 1 is always open; level n only once LEVELn reads "true".
			for(int n = 1; n <= 5; n++){
				if(n > 1 && PlayerPrefs.GetString("LEVEL" + n) != "true")
					continue;
				if(GUI.Button(new Rect(SW * 0.45f, SH * (0.1f + 0.15f * (n - 1)), SW * 0.25f, SH * 0.12f), "Level " + n)){
					checkPoint = n;
					isPractice = false;
					otherbuttons = true;
					Levels = false;
					Application.LoadLevel(2);
				}
			}
		}
		else if(practiceList){
			// 30 m is always open; the others once GameController has recorded them.
			string[] labels = {"30m", "50m", "100m", "Moving"};
			string[] openKeys = {"", "50m", "100m", "move"};
			string[] chain = {"thirty", "fifty", "hundred", "mov"};
			for(int k = 1; k <= 4; k++){
				if(k > 1 && PlayerPrefs.GetString(openKeys[k - 1]) != "true")
					continue;
				if(GUI.Button(new Rect(SW * 0.45f, SH * (0.1f + 0.15f * (k - 1)), SW * 0.25f, SH * 0.12f), labels[k - 1])){
					checkPoint = 0;
					practicelevels = k;
					once = true;
					isPractice = true;
					otherbuttons = false;
					for(int i = 0; i < 4; i++)
						PlayerPrefs.SetString(chain[i], i == k - 1 ? "yes" : "no");
					PlayerPrefs.Save();
					Application.LoadLevel(4);
				}
			}
		}
	}
}
