/*
 * Builds an options screen with Unity's immediate-mode GUI, letting the player pick a background
 * material, a color for the trash object, and a color shared by the display texts and progress
 * bars. Start restores the earlier choices from PlayerPrefs by matching the stored strings against
 * the inspector lists. OnGUI is called for each GUI event: it recomputes the layout, draws every
 * box and button, and when a button is clicked applies the choice and saves it under the same keys
 * that Start reads. A reset button writes fixed defaults, and a last button loads scene 0.
 */
using UnityEngine;
using MakeItFullEngine;



public class OptionController : MonoBehaviour {
	/// <summary>
	/// Paired by index with listtextures: the button showing listtextures[i] applies
	/// listmaterials[i]. Only the material's name is saved, so restoring depends on names staying
	/// unique and unchanged.
	/// </summary>
	public Material[] listmaterials;
	public Texture[] listtextures;
	public Color[] listcolors;
	
	/// <summary>
	/// Paired by index with listcolors: the button drawn with colorButtonTextures[i] applies
	/// listcolors[i] in both color boxes.
	/// </summary>
	public Texture[] colorButtonTextures;
	public GameObject trash;
	public GUIText[] displayTexts;
	public GameObject[] progressBars;
	
	/// <summary>
	/// Set in Start to the restored background index and compared with indMat in OnGUI's
	/// GUI.changed block.
	/// </summary>
	private int selectionGridIntMat = -1;
	
	public float ctrlSpacing;
	public float headerSpacing;
	public float boxSpacing;
	/// <summary>
	/// boxWidth is read only at index 0 because columnIndex stays 0. The other three arrays and
	/// yPosBox are indexed by rowIndex 0 to 4, so each needs at least five entries.
	/// </summary>
	public float[] boxWidth;
	public float[] boxHeight;
	public float[] buttonWidth;
	public float[] buttonHeight;
	public GameObject background;
	/// <summary>
	/// Per-column and per-row box positions from MIFLib.CalcCoord. OnGUI rebuilds both on every
	/// call, so the layout follows the current Screen size.
	/// </summary>
	float[] xPosBox;
	float[] yPosBox;
	
	//Box Controls
	float boxPosY;
	
	//BGSelect
	int indMat;
	
	//TargetColorSelect
	int selectionGridIntColorTarget;
	
	//TextColorSelect
	int selectionGridIntColorText;
	
	/// <summary>
	/// Sum of all box heights plus the gaps between them. It is rebuilt from zero on each OnGUI
	/// call.
	/// </summary>
	float fullBoxLength;
	
	// Use this for initialization
	void Start () {
		// indMat stays 0, the first material, when no key is saved or no material has the saved
		// name.
		indMat = 0;
		if(PlayerPrefs.HasKey("Background") && background.renderer.material.name != PlayerPrefs.GetString("Background")){
			for(int i=0; i < listmaterials.Length; i++)
			{
				if(listmaterials[i].name == PlayerPrefs.GetString("Background")){
					background.renderer.material = listmaterials[i];
					indMat = i;
					break;
				}
			}
		}
		selectionGridIntMat = indMat;
		
		//Load Previous TargetColor
		if(PlayerPrefs.HasKey("TargetColor")){
			// The color is saved as Color.ToString() text, so a match needs the list entry to
			// format to exactly the saved string.
			if(trash.renderer.material.color.ToString() != PlayerPrefs.GetString("TargetColor")){
				for(int i=0; i < listcolors.Length; i++)
				{
					if(listcolors[i].ToString() == PlayerPrefs.GetString("TargetColor")){
						trash.renderer.material.color = listcolors[i];
						break;
					}
				}
			}
		}	
		
		//Load Previous TextColor
		if(PlayerPrefs.HasKey("TextColor")){
			// Color.clear marks "not found": every mismatch resets auxcolor to clear, and a match
			// breaks out of the loop. An empty listcolors also leaves new Color(), which equals
			// clear. In either case the colors are left unchanged.
			Color auxcolor = new Color();
			for(int i=0; i < listcolors.Length; i++)
			{
				if(listcolors[i].ToString() == PlayerPrefs.GetString("TextColor")){
					auxcolor = listcolors[i];
					break;
				}else{
					auxcolor = Color.clear;	
				}
			}
			
			if(auxcolor != Color.clear){
				// Text and progress-bar colors are always set together, here and in OnGUI.
				foreach(GUIText tx in displayTexts){
					tx.guiText.color = auxcolor;
				}
				
				foreach (GameObject pb in progressBars){
					pb.renderer.material.color = auxcolor;	
				}
			}
		}
		
		xPosBox = MIFLib.CalcCoord(boxWidth, boxSpacing, Screen.width);
	
	}
	
	/// <summary>
	/// Each group follows one pattern: draw a box at yPosBox[rowIndex], get button rects from
	/// MIFLib.CalculateCoordButtons, then walk indexCtrl from -1 upward, one button at a time. The
	/// button counts are fixed: three materials and seven colors per color box. So listmaterials
	/// and listtextures need at least three entries, listcolors and colorButtonTextures need at
	/// least seven, and each rect array needs as many.
	/// </summary>
	void OnGUI(){
		float yBox;
		int rowIndex = 0; //boxHeigh and boxWidth Index for take the Width and Height of parts of the box
		int columnIndex = 0;   
		int indexCtrl=-1;
		
		boxPosY = 0;
		rowIndex = 0; 
		yPosBox = MIFLib.CalcCoord(boxHeight, boxSpacing, Screen.height);
		xPosBox = MIFLib.CalcCoord(boxWidth, ctrlSpacing, Screen.width);
		fullBoxLength = 0;
		//for take the height of all Boxes, we sum all the lengths
		for(int i=0; i<boxHeight.Length; i++){
			fullBoxLength = fullBoxLength + boxHeight[i];
		}
		// Only the gaps between boxes are counted. For example, heights {100,80,80,40,40} with
		// boxSpacing 10 give 340 + 10*4 = 380. On a 600-pixel-high screen, the next line gives
		// boxPosY (600-380)/2 = 110.
		fullBoxLength = fullBoxLength + boxSpacing*(boxHeight.Length-1);
		
		//Position Y box for the first box
		boxPosY = (int)((Screen.height - fullBoxLength)/2);
		
		
		//Box Controls Backgrounds
		GUI.Box(new Rect(xPosBox[columnIndex], yPosBox[rowIndex],
			boxWidth[columnIndex], boxHeight[rowIndex]), "Texture");
		
		yBox = yPosBox[rowIndex] + ctrlSpacing;
		Rect[] rect = MIFLib.CalculateCoordButtons((int)boxWidth[columnIndex], yBox, 
			listmaterials.Length, (int)buttonWidth[rowIndex], (int)buttonHeight[rowIndex], (int)ctrlSpacing);
		
			// Moves indexCtrl from -1 to 0 for the first button. Each group ends by setting it
			// back to -1 so the next group starts from index 0.
			indexCtrl++;
			
		// A click swaps the background's material and saves its name right away, so Start restores
		// it on the next load.
		if (GUI.Button(rect[indexCtrl], listtextures[indexCtrl])) {
			background.renderer.material = listmaterials[ indexCtrl ];		
			PlayerPrefs.SetString("Background", listmaterials[indexCtrl].name);
		}indexCtrl++;
		
		if(GUI.Button(rect[indexCtrl], listtextures[indexCtrl])){
			background.renderer.material = listmaterials[ indexCtrl ];
			PlayerPrefs.SetString("Background", listmaterials[indexCtrl].name);
		}indexCtrl++;
		
		if(GUI.Button(rect[indexCtrl], listtextures[indexCtrl])){
			background.renderer.material = listmaterials[ indexCtrl ];
			PlayerPrefs.SetString("Background", listmaterials[indexCtrl].name);
		}indexCtrl=-1;
				
		
		// Applies and saves listmaterials[selectionGridIntMat] only when it differs from indMat,
		// then keeps indMat in step.
		if(GUI.changed){
			if(selectionGridIntMat != indMat){
				indMat = selectionGridIntMat;
				background.renderer.material = listmaterials[ indMat ];
				PlayerPrefs.SetString("Background", listmaterials[indMat].name);
			}
		}					
		
		//Box Target colors
		//Box Height 1. Position for the next box
		boxPosY = boxPosY + boxHeight[rowIndex] + boxSpacing;
		// Moves to the second row of the size arrays and yPosBox for the target-color box.
		rowIndex++; 
		
		//BoxControlColor Background
		GUI.Box(new Rect(xPosBox[columnIndex], yPosBox[rowIndex],
			boxWidth[columnIndex], boxHeight[rowIndex]), "Target color");
		
		yBox = yPosBox[rowIndex] + ctrlSpacing;
		Rect[] rectT = MIFLib.CalculateCoordButtons((int)boxWidth[columnIndex], yBox, 
			listcolors.Length, (int)buttonWidth[rowIndex], (int)buttonHeight[rowIndex], (int)ctrlSpacing);
		
		
		indexCtrl++;
		
		// A click tints the trash object's material and saves the color as text in the format
		// Start compares against.
		if(GUI.Button(rectT[indexCtrl],colorButtonTextures[indexCtrl])) {
			trash.renderer.material.color = listcolors[indexCtrl];	
			PlayerPrefs.SetString("TargetColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rectT[indexCtrl],colorButtonTextures[indexCtrl])) {
			trash.renderer.material.color = listcolors[indexCtrl];	
			PlayerPrefs.SetString("TargetColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rectT[indexCtrl],colorButtonTextures[indexCtrl])) {
			trash.renderer.material.color = listcolors[indexCtrl];	
			PlayerPrefs.SetString("TargetColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rectT[indexCtrl],colorButtonTextures[indexCtrl])) {
			trash.renderer.material.color = listcolors[indexCtrl];	
			PlayerPrefs.SetString("TargetColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rectT[indexCtrl],colorButtonTextures[indexCtrl])) {
			trash.renderer.material.color = listcolors[indexCtrl];	
			PlayerPrefs.SetString("TargetColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rectT[indexCtrl],colorButtonTextures[indexCtrl])) {
			trash.renderer.material.color = listcolors[indexCtrl];	
			PlayerPrefs.SetString("TargetColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rectT[indexCtrl],colorButtonTextures[indexCtrl])) {
			trash.renderer.material.color = listcolors[indexCtrl];	
			PlayerPrefs.SetString("TargetColor", listcolors[indexCtrl].ToString());
		}indexCtrl=-1;				
		
		//Box Text Color
		//Box Height 2. Position for the next box
		boxPosY = boxPosY + boxHeight[rowIndex] + boxSpacing;
		rowIndex++; 
		
		//BoxControlColor Background
		GUI.Box(new Rect(xPosBox[columnIndex], yPosBox[rowIndex],
			boxWidth[columnIndex], boxHeight[rowIndex]), "Text color");
		
		yBox = yPosBox[rowIndex] + ctrlSpacing;
		Rect[] rect2 = MIFLib.CalculateCoordButtons((int)boxWidth[columnIndex], yBox, 
			listcolors.Length, (int)buttonWidth[rowIndex], (int)buttonHeight[rowIndex], (int)ctrlSpacing);
		
		indexCtrl++;
		
		// Applies the color to every GUIText and every progress-bar material. It then saves the
		// color under TextColor, the key Start reads back.
		if(GUI.Button(rect2[indexCtrl],colorButtonTextures[indexCtrl])) {
			
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[indexCtrl];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[indexCtrl];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[indexCtrl].ToString());			
		}indexCtrl++;
		
		if(GUI.Button(rect2[indexCtrl],colorButtonTextures[indexCtrl])) {
			
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[indexCtrl];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[indexCtrl];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rect2[indexCtrl],colorButtonTextures[indexCtrl])) {
			
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[indexCtrl];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[indexCtrl];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rect2[indexCtrl],colorButtonTextures[indexCtrl])) {
			
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[indexCtrl];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[indexCtrl];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rect2[indexCtrl],colorButtonTextures[indexCtrl])) {
			
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[indexCtrl];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[indexCtrl];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rect2[indexCtrl],colorButtonTextures[indexCtrl])) {
			
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[indexCtrl];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[indexCtrl];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[indexCtrl].ToString());
		}indexCtrl++;
		
		if(GUI.Button(rect2[indexCtrl],colorButtonTextures[indexCtrl])) {
			
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[indexCtrl];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[indexCtrl];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[indexCtrl].ToString());	
		}indexCtrl=-1;
		
		//Position for the next box
		boxPosY = boxPosY + boxHeight[rowIndex] + boxSpacing;
		rowIndex++; 
		// Rows 3 and 4 hold single buttons placed directly at the row's y position, without the
		// ctrlSpacing offset used under box titles.
		yBox = yPosBox[rowIndex]; //row Button
		
		Rect[] rect3 = MIFLib.CalculateCoordButtons((int)boxWidth[columnIndex], yBox, 
			1, (int)buttonWidth[rowIndex], (int)buttonHeight[rowIndex], (int)ctrlSpacing);
		
		indexCtrl++;
		
		// The defaults are the first material, the first color for the trash object, and
		// listcolors[6] for texts and bars. Each is saved as well, so Start restores the defaults
		// next time.
		if(GUI.Button(rect3[indexCtrl], "Default values")) {
			//Default Map
			background.renderer.material = listmaterials[ 0 ];
			PlayerPrefs.SetString("Background", listmaterials[0].name);
			
			//Default Color Trash
			trash.renderer.material.color = listcolors[0];
			PlayerPrefs.SetString("TargetColor", listcolors[0].ToString());
			
			//Default Color Text	
			foreach(GUIText tx in displayTexts){
				tx.guiText.color = listcolors[6];
			}
			
			foreach (GameObject pb in progressBars){
				pb.renderer.material.color = listcolors[6];	
			}
			PlayerPrefs.SetString("TextColor", listcolors[6].ToString());	
		}indexCtrl=-1;
		
		
		//Vuelta Inicio
		boxPosY = boxPosY + boxHeight[rowIndex] + boxSpacing;
		rowIndex++; 
		yBox = yPosBox[rowIndex]; //row Button
		
		Rect[] rect4 = MIFLib.CalculateCoordButtons((int)boxWidth[columnIndex], yBox, 
			1, (int)buttonWidth[rowIndex], (int)buttonHeight[rowIndex], (int)ctrlSpacing);
		
		indexCtrl++;
		
		if(GUI.Button(rect4[indexCtrl], "Main Menu")) {
			// Loads the scene at build index 0.
			Application.LoadLevel (0);
		}
	
	}  
}
