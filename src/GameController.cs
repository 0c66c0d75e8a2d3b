/*
 * Tracks per-level and whole-game shot and success counts, derives the accuracy, shot limit and
 * success target from them, and writes them to GUI and 3D text. Start resets the counters, applies
 * saved background, target and text colors from PlayerPrefs, and finds the TargetMover. Other
 * components call AddShoot, AddSuccess, CalculateRate and ShowGameOver, and Update advances the
 * level once successes equal ToAchieve. After game over, or on reaching level 11, OnGUI either
 * asks for a name for a qualifying high score or loads scene 3.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
	
	public int maxShot;
	public int ToAchieve;
	
	public Material[] listmaterials;
	public Color[] listcolors;
	public GUIText[] displayTexts;
	public GameObject[] progressBars;
	public GameObject trash;
	public GUIText levelText;
	public GUIText rateLevelText;
	public GUIText messageText;
	public GUIText finishedText;
	public GUIText remainText; 
	public GUIText achievementText; 
	public GUIText rateGameText; 
	public TextMesh remainCounterText;
	public TextMesh successCounterText;
	public GameObject background;	
	
	private const int initialRemainingSuccess = 2;
	private const int initialRemainingShot = 5;
	/// <summary>
	/// Added to the level number to give the target speed in NextLevel, so level 3 gives speed 5.
	/// </summary>
	private const int initialTargetSpeed = 2;
	
	private TargetMover targetMover;
	public bool restart;
	public bool pauseLevel;
	
	private Material playerMaterial;
	private Texture playerTexture;
	/// <summary>
	/// nbSuccess and nbShot count the current level and are zeroed by NextLevel, while the nbGame
	/// counters span the whole game and feed accuracy.
	/// </summary>
	private int nbSuccess;
	private int level;
	private int rateGame;
	private int nbShot;
	private int nbGameShot;
	private int nbGameSuccess;
	private int accuracy;
	
	private bool userHasHitReturn;
	private string nameBackground;
	
	private string tempName = "Player";
	
	// Use this for initialization
	void Start () {
		nbSuccess = 0;
		rateGame = 0;
		nbShot = 0;
		nbGameShot = 0;
		nbGameSuccess = 0;
		restart = false;
		pauseLevel = false;
		userHasHitReturn = false;
		ResetAllGuiText();
		ResetAll3DText();
		
		level = 1;
		
		//Customization
		if (PlayerPrefs.HasKey("Background")) {
			if (background.renderer.material.name != PlayerPrefs.GetString("Background")) {
				
				foreach(Material m in listmaterials) {
					if (m.name == PlayerPrefs.GetString("Background")) {
						background.renderer.material = m;
					}
				}
				
			}
		}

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
			
			// get textColor from the players prefs
			Color textColor = new Color();
			// Each entry that does not match sets textColor to clear, so only a match exits with a
			// real color, and clear acts as the not-found marker checked below.
			for(int i=0; i<listcolors.Length; i++) {
				if (listcolors[i].ToString() == PlayerPrefs.GetString("TextColor")) {
					textColor = listcolors[i];
					break;
				}
				textColor = Color.clear;
			}
			
			if (textColor != Color.clear) {
				foreach (GUIText t in displayTexts) {
					t.guiText.color = textColor;
				}
				foreach(GameObject g in progressBars) {					
					g.renderer.material.color = textColor;
				}
			}
		}
		
		UpdateAchievementText();
		UpdateLevelText();
		UpdateRateLevelText();
		UpdateRemainText();
		UpdateRemainCounter();
				
		GameObject targetGO = GameObject.FindGameObjectWithTag ("Target");
		if (targetGO != null)
		{
			targetMover = targetGO.GetComponent<TargetMover>();
		}
		if (targetMover == null)
		{
			Debug.Log ("Cannot find 'TargetMover' script");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Equality fires on the exact success that reaches the target, and ToAchieve > 0 stops a
		// zero target from counting as complete at once.
		if (IsLevelCompleted() && ToAchieve > 0) {
			NextLevel();
		}
	}
	
	void OnGUI() {
		
		// NextLevel raising level past 10 counts as finishing the game.
		if (level == 11) {
			restart = true;
			UpdateFinishedText();
		}
		
		if (restart) {

			// Retrieve the current screen width
			int screenWidth = Screen.width;
			
			// 300px for Main Menu button
			int constantWidth = (int) ((float)(screenWidth - 300) / 2);
						
			// Is there already a hiScore?
			int hiScorePos = MakeItFullEngine.MIFLib.HasHiScore(level,accuracy);
			// A non-negative slot means the result would enter the leaderboard. Return stores
			// name, level and accuracy under temporary keys and loads scene 3; until then a name
			// field is drawn.
			if (hiScorePos >= 0) {
				
				// Retrieve Keyboard action
				Event e = Event.current;
				if (e.keyCode == KeyCode.Return) {
					userHasHitReturn = true;
					
					// save information in temp prefs
					PlayerPrefs.SetString("MIFHiScore_TempName", tempName);
					PlayerPrefs.SetInt("MIFHiScore_TempLevel", level);
					PlayerPrefs.SetInt("MIFHiScore_TempAccuracy", accuracy);
					Application.LoadLevel(3);
				} else
				// If the user doesn't have entered 'Return'
				if(!userHasHitReturn) {
					tempName = GUI.TextField(new Rect(constantWidth+80,250f, 150, 30), tempName, 25);
				}
			} else {
				Application.LoadLevel(3);
			}
		}
	}
		
	/// <summary>
	/// StartCoroutine runs this up to the first yield straight away, so the message uses the level
	/// before NextLevel increments it, then clears after iTime seconds.
	/// </summary>
	private IEnumerator Wait(int iTime) {
		UpdateMessageText("Level "+level+" completed !");
		yield return new WaitForSeconds(iTime);
		UpdateMessageText(string.Empty);
	}
	
	public void AddShoot() {
		nbShot++;
		nbGameShot++;
		UpdateRemainText();
		UpdateRemainCounter();
	}
	
	public void AddSuccess() {
		nbSuccess++;
		UpdateSuccessCounter();
		nbGameSuccess++;
		UpdateAchievementText();
	}
	
	public bool HasShots () {
		return (maxShot - nbShot == 0) ? false : true;
	}
	
	private void CalculateMaxShot() {
		// Grows maxShot by level/10 of itself, truncated, and by one when truncation changes
		// nothing: 5 at level 2 gives 6, but 3 at level 2 gives 3.6, truncated to 3, so it becomes
		// 4.
		int newValue = (int) (maxShot * ((float)level/10+1));
		if (newValue == maxShot) {
			maxShot += 1;
		} else {
			maxShot = newValue;
		}
	}
	
	private void CalculateMinSuccess() {
		// Uses the same growth rule as CalculateMaxShot, applied to the success target.
		int newValue = (int) (ToAchieve * ((float)level/10+1));
		if (newValue == ToAchieve) {
			ToAchieve += 1;
		} else {
			ToAchieve = newValue;
		}
	}
	
	public void CalculateRate() {
		rateGame = 0;
		if (nbGameShot != 0) {
			// Gives whole-game accuracy as a truncated percentage, so 7 hits from 9 shots gives
			// 77.
			rateGame = (int) (((float) nbGameSuccess/(float) nbGameShot) * 100f);
		}
		UpdateRateLevelText();
	}
	
	public int RemainShot() {
		return maxShot - nbShot;
	}
	
	public bool IsLevelCompletePossible () {
		// False once hitting with every remaining shot still falls short, e.g. 1 shot left with 2
		// of 4 successes.
		return ((RemainShot() + nbSuccess) < ToAchieve) ? false : true;
	}
	
	public bool IsLevelCompleted () {
		return (nbSuccess - ToAchieve == 0) ? true : false;
	}
	
	private void UpdateAchievementText() {
		achievementText.text = "Success : " + nbSuccess + " / " + ToAchieve;
	}
	
	private void UpdateLevelText() {
		levelText.text = "Level : " + level;
	}
	
	private void UpdateRateLevelText() {
		rateLevelText.text = "Game accuracy : " + rateGame + " %";
	}
	
	private void UpdateRemainText () {
		remainText.text = "Remaining shots : " + RemainShot();
	}
	
	private void UpdateMessageText (string message) {
		messageText.text = message;
	}
	
	private void UpdateFinishedText () {
		accuracy = (int)(((float)nbGameSuccess/(float)nbGameShot) * 100f);
		finishedText.text = "You have completed "+level+" levels with a game accuracy of "+accuracy+"%";
	}
	
	public void UpdateRemainCounter () {
		remainCounterText.text = UpdateCounterText(RemainShot(), maxShot);
	}
	
	public void UpdateSuccessCounter () {
		successCounterText.text = UpdateCounterText(nbSuccess, ToAchieve);
	}
	
	private string UpdateCounterText (int dividende, int diviseur) {
		// Scales a value against its maximum into a bar of up to 50 'l' characters, so 3 of 5
		// gives 30.
		int counter = (int) (((float)dividende*50f)/(float)diviseur);
		return new string('l', counter);
	}

	private void ResetAllGuiText () {
		GUIText[] guiTexts = FindObjectsOfType(typeof(GUIText)) as GUIText[];
		foreach (GUIText t in guiTexts) {
			t.text = string.Empty;
		}
	}
	
	private void ResetAll3DText () {
		TextMesh[] textMesh = FindObjectsOfType(typeof(TextMesh)) as TextMesh[];
		foreach (TextMesh t in textMesh) {
			t.text = string.Empty;
		}
	}
	
	public void ShowGameOver() {
		restart = true;
		targetMover.speed = 0;		
		ResetAllGuiText();
		ResetAll3DText();
		UpdateFinishedText();
		UpdateMessageText("Game Over !");
	}
	
	/// <summary>
	/// Raises level first so the shot and success targets scale by the new level, then zeroes the
	/// per-level counters before refreshing texts and speed.
	/// </summary>
	public void NextLevel () {
		pauseLevel = true;
		StartCoroutine(Wait(3));
		// Level
		level +=1;
		UpdateLevelText();
		CalculateMaxShot();
		CalculateMinSuccess();
		// Shot
		nbSuccess = 0;
		nbShot = 0;
		// Rate
		CalculateRate();
		// Remaining
		UpdateRemainCounter();
		UpdateRemainText();
		// Success
		UpdateSuccessCounter();
		// Achievements
		UpdateAchievementText();
		// Target Speed
		targetMover.speed = initialTargetSpeed + level;
		pauseLevel = false;		
	}
}
