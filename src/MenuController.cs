using UnityEngine;
using MakeItFullEngine;

public class MenuController : MonoBehaviour {

	public Color[] listcolors;	
	public GameObject trash;
	public GUIText[] displayTexts;
	
	public int boxWidth;
	public int boxHeight;
	
	public int buttonWidth;
	public int buttonHeigth;
	
	public int ctrlSpacing;
	
	private int boxPosY;
	private int butPosY;

	void OnGUI() {
		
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
		
		boxPosY = 0;
		butPosY = 0;

		// Let's find the screen center coordinates
		int screenCX = (int) ((float)Screen.width/2);
		int screenCY = (int) ((float)Screen.height/2);
		
		// The left coordinates for the menu box
		int CXBox = (int) (screenCX - ((float)boxWidth/2)) ;
		// The top coordinates for the menu box
		boxPosY = (int) (screenCY - ((float)boxHeight/2));
		
		int CXBut = (int) (screenCX - ((float)buttonWidth/2)) ;
		
		// Let's create the box
		GUI.Box(new Rect(CXBox, boxPosY, boxWidth, boxHeight), "");
		

		// Let's create the buttons
		
		// Play Game button
		NewPosYButton();
		if (GUI.Button(new Rect(CXBut, butPosY, buttonWidth, buttonHeigth), "Play game")) {
			Application.LoadLevel (1);
		}		
		
		// Options button
		NewPosYButton();
		if (GUI.Button(new Rect(CXBut, butPosY, buttonWidth, buttonHeigth), "Options")) {
			Application.LoadLevel (2);
		}
		
		// High Score button
		NewPosYButton();
		if (GUI.Button(new Rect(CXBut, butPosY, buttonWidth, buttonHeigth), "High Score")) {
			Application.LoadLevel (3);
		}
		
		// Credits button
		NewPosYButton();
		if (GUI.Button(new Rect(CXBut, butPosY, buttonWidth, buttonHeigth), "Credits")) {
			Application.LoadLevel (4);
		}		
		
		// Quit button
		NewPosYButton();
		if (GUI.Button(new Rect(CXBut, butPosY, buttonWidth, buttonHeigth), "Quit")) {
			Application.Quit();
		}		
	}
	
	// Use this for initialization
	void Start () {
	}
	
	private void NewPosYButton() {
		// If first button
		if (butPosY == 0) {
			butPosY = boxPosY + ctrlSpacing;
		} else {
			// otherwise add b height with the controls space to the boxPosY
			butPosY = butPosY + buttonHeigth + ctrlSpacing;
		}	
	}
}
