/*
 * Keeps a five-row high-score table in PlayerPrefs under keys MIFHiScore0 to MIFHiScore4 with
 * _Name, _Level and _Accuracy suffixes. Start fills in missing rows with defaults and reapplies
 * the saved colours. It then hands a pending temporary score to MIFLib.SaveHighScore and deletes
 * the temporary keys, but only when all three temporary keys exist. OnGUI reads the table from
 * those keys each frame and offers a reset to the defaults and a return to scene 0.
 */
using UnityEngine;
using MakeItFullEngine;

/// <summary>
/// Holds one row's name, level and accuracy as plain fields.
/// </summary>
public class Scores {
	public string name;
	public int level;
	public int accuracy;
}

public class HiScoreController : MonoBehaviour {
		
	public Color[] listcolors;
	public GameObject trash;
	public GUIText[] displayTexts;
	
	public string playerName = "Player";
		
	// Use this for initialization
	void Start () {
		// Only absent keys are written, so existing scores survive; the defaults descend by row,
		// giving row 0 level 5 and 30 % and row 4 level 1 and 10 %.
		for(int i = 0; i < 5; i++) {
			if (!PlayerPrefs.HasKey("MIFHiScore" + i + "_Name")) {
				PlayerPrefs.SetString("MIFHiScore" + i + "_Name","Player");
			}
			if (!PlayerPrefs.HasKey("MIFHiScore" + i + "_Level")) {
				PlayerPrefs.SetInt("MIFHiScore" + i + "_Level",5 - 1*i);
			}
			if (!PlayerPrefs.HasKey("MIFHiScore" + i + "_Accuracy")) {
				PlayerPrefs.SetInt("MIFHiScore" + i + "_Accuracy",30 - 5*i);
			}
		}
		
		PlayerPrefs.Save();
		
		// Customization
		
		if (PlayerPrefs.HasKey("TargetColor")) {
			if (trash.renderer.material.color.ToString() != PlayerPrefs.GetString("TargetColor")) {
				foreach(Color c in listcolors) {
					if (c.ToString() == PlayerPrefs.GetString("TargetColor")) {
						trash.renderer.material.color = c;
					}
				}
			}
		}
		
		if (PlayerPrefs.HasKey("TextColor")) {
			foreach(Color c in listcolors) {
				if (c.ToString() == PlayerPrefs.GetString("TextColor")) {
					foreach (GUIText t in displayTexts) {
						t.guiText.color = c;
					}
				}
			}
		}
		
		// Save Score
		if (PlayerPrefs.HasKey("MIFHiScore_TempName")
				&& PlayerPrefs.HasKey("MIFHiScore_TempLevel")
				&& PlayerPrefs.HasKey("MIFHiScore_TempAccuracy")) {
			
			// Save hi-score
			MakeItFullEngine.MIFLib.SaveHighScore(
				PlayerPrefs.GetString("MIFHiScore_TempName"),
				PlayerPrefs.GetInt("MIFHiScore_TempLevel"),
				PlayerPrefs.GetInt("MIFHiScore_TempAccuracy"));
			
			// delete temporary preferences
			PlayerPrefs.DeleteKey("MIFHiScore_TempName");
			PlayerPrefs.DeleteKey("MIFHiScore_TempLevel");
			PlayerPrefs.DeleteKey("MIFHiScore_TempAccuracy");
		}
	}
	
	void OnGUI() {
		
		// Draws a Area filing the middle of the screen
		// 5 times : 5 lines
		// 3 columns
		GUILayout.BeginArea(new Rect(Screen.width/3,100,Screen.width/2, Screen.height/2));
		
		GUILayout.Space(60);
		
		// first the headers
		GUILayout.BeginHorizontal();
		GUILayout.Label("Name", GUILayout.MaxWidth(Screen.width/4));
		GUILayout.Label("Level", GUILayout.MaxWidth(Screen.width/8));
		GUILayout.Label("Accuracy", GUILayout.MaxWidth(Screen.width/8));
		GUILayout.EndHorizontal();
		
		GUILayout.Space(25);

		// Rows are read straight from PlayerPrefs on every GUI pass, so a reset or a newly saved
		// score shows on the next pass.
		for (int i = 0; i < 5; i++) {
			GUILayout.BeginHorizontal();			
			GUILayout.Label(PlayerPrefs.GetString("MIFHiScore" + i + "_Name"), GUILayout.MaxWidth(Screen.width/4));
			// A stored level of 11 is shown as Level MAX instead of its number.
			if (PlayerPrefs.GetInt("MIFHiScore" + i + "_Level") == 11) {
				GUILayout.Label("Level MAX", GUILayout.MaxWidth(Screen.width/8));
			} else {
				GUILayout.Label("Level "+PlayerPrefs.GetInt("MIFHiScore" + i + "_Level"), GUILayout.MaxWidth(Screen.width/8));
			}			
			// Accuracy is stored as a whole number and shown with a percent sign, so 30 is drawn
			// as 30 %.
			GUILayout.Label(""+PlayerPrefs.GetInt("MIFHiScore" + i + "_Accuracy") + " %", GUILayout.MaxWidth(Screen.width/8));
			GUILayout.EndHorizontal();
		}
		
		GUILayout.Space(25);
		
		GUILayout.BeginHorizontal();
				
		// Reset overwrites all five rows with the same defaults that Start seeds, then saves at
		// once.
		if(GUILayout.Button("Reset Hi-Score", GUILayout.MaxWidth(100), GUILayout.MaxHeight(50)))	{
			for(int i = 0; i < 5; i++) {
				PlayerPrefs.SetString("MIFHiScore" + i + "_Name", "Player");
				PlayerPrefs.SetInt("MIFHiScore" + i + "_Level",5 - 1*i);
				PlayerPrefs.SetInt("MIFHiScore" + i + "_Accuracy",30 - 5*i);
			}
			
			PlayerPrefs.Save();
		}		
		// Empty labels act as spacers around the two buttons.
		GUILayout.Label("", GUILayout.MaxWidth(Screen.width/4));
		if(GUILayout.Button("Main Menu", GUILayout.MaxWidth(100), GUILayout.MinHeight(50)))	{
			Application.LoadLevel(0);
		}		
		GUILayout.Label("", GUILayout.MaxWidth(Screen.width/4));	
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
	}
}
