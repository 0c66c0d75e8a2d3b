/*
 * Each GUI pass reapplies the saved colour choices by matching the stored strings against
 * listcolors through their ToString form, and draws a button that loads scene 0.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour {
	
	public Color[] listcolors;
	public GameObject trash;
	public GUIText[] displayTexts;
	
	void OnGUI() {
		
		if (PlayerPrefs.HasKey("TargetColor")) {
			// The search is skipped when the material already matches, and a saved string that
			// matches no entry in listcolors leaves the colour unchanged.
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
			
		if (GUI.Button (new Rect(100,100,80,40), "Main Menu")) {
			Application.LoadLevel(0);
		}
	}
}
