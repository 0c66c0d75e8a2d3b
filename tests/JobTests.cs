using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Each job through the example's scenes and the stand-in's frames, on a fresh prefs file.
public class JobTests {
	public JobTests() {
		Engine.prefsPath = Path.GetTempFileName();
		// Program.Main's loop stops while quit is true, and the menu test's Quit button sets it.
		Engine.quit = false;
		Scenes.Register();
	}

	/// <summary>
	/// Load only builds the scene; the frame runs Start, Update and OnGUI, so components are set up
	/// and lines drawn before any check.
	/// </summary>
	static void Open(int level) {
		Engine.Load(level);
		Engine.Frame();
	}

	/// <summary>
	/// number picks the n-th button drawn with that label in the frame, as Engine.Clicked counts
	/// them.
	/// </summary>
	static void Click(string label, int number = 1) {
		Engine.click = label;
		Engine.clickNumber = number;
		Engine.Frame();
	}

	static T Find<T>() where T : Component {
		// The first object of type T; indexing fails if the scene has none.
		return (T)Object.FindObjectsOfType(typeof(T))[0];
	}

	// Frames until the trash is in front of the spawn point, or far from it.
	static void WaitForTrash(bool inFront) {
		Rigidbody trash = GameObject.FindGameObjectWithTag("Target").GetComponent<Rigidbody>();
		// Position 0 counts as in front; far means at least 3 from it on x.
		while (inFront ? Math.Abs(trash.position.x) > 0.3f : Math.Abs(trash.position.x) < 3) {
			Engine.Frame();
		}
	}

	// Fire1 held for one frame, then half a second for the book to land.
	static void Throw(bool hit) {
		WaitForTrash(hit);
		Engine.button = "Fire1";
		// 25 frames of 0.02 s make the half second.
		for (int i = 0; i < 25; i++) {
			Engine.Frame();
		}
	}

	[Fact]
	public void MenuAppliesTheSavedColoursAndItsButtonsOpenEachScreen() {
		Open(0);
		MenuController menu = Find<MenuController>();
		PlayerPrefs.SetString("TargetColor", menu.listcolors[1].ToString());
		PlayerPrefs.SetString("TextColor", menu.listcolors[2].ToString());
		// The colours are stored after the first frame, and this extra frame is the one the checks
		// expect to apply them.
		Engine.Frame();
		Assert.Equal(menu.listcolors[1], menu.trash.renderer.material.color);
		Assert.Equal(menu.listcolors[2], menu.displayTexts[0].color);

		string[] buttons = { "Play game", "Options", "High Score", "Credits" };
		// Button i opens build index i: Play game 1, Options 2, High Score 3, Credits 4; the menu
		// is reopened each time because the click has left it.
		for (int level = 1; level <= 4; level++) {
			Open(0);
			Click(buttons[level - 1]);
			Assert.Equal(level, Application.loadedLevel);
		}
		Open(0);
		Click("Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OptionsAreAppliedSavedReappliedAndReset() {
		Open(2);
		GUI.changed = true;	// as Unity sets it when a button is pressed
		Click("Grass");
		GUI.changed = false;
		Click("Red");
		// The second button labelled Blue in that frame's draw order.
		Click("Blue", 2);
		// First pass checks the choices as applied; second, after Open(2) rebuilds the scene, that
		// they come back from the saved prefs, so the controller is looked up again.
		for (int opening = 0; opening < 2; opening++) {
			OptionController options = Find<OptionController>();
			Assert.Equal("Grass", options.background.renderer.material.name);
			Assert.Equal(options.listcolors[1], options.trash.renderer.material.color);
			Assert.Equal(options.listcolors[2], options.displayTexts[0].color);
			Assert.Equal(options.listcolors[2], options.progressBars[0].renderer.material.color);
			Open(2);
		}

		Click("Default values");
		OptionController reset = Find<OptionController>();
		Assert.Equal("Sky", PlayerPrefs.GetString("Background"));
		Assert.Equal(reset.listcolors[0], reset.trash.renderer.material.color);
		Assert.Equal(reset.listcolors[6].ToString(), PlayerPrefs.GetString("TextColor"));
	}

	[Fact]
	public void TwoHitsCompleteALevelAndMissesEndTheGameWithAStoredScore() {
		// The high-score screen runs once on the fresh prefs before the game starts.
		Open(3);
		Open(1);
		GameController game = Find<GameController>();
		Throw(true);
		Throw(true);
		// Two hits finish level 1, and level 2 starts with six shots, a quota of three and speed
		// 4.
		Assert.Equal("Level : 2", game.levelText.text);
		Assert.Equal("Level 1 completed !", game.messageText.text);
		Assert.Equal("Remaining shots : 6", game.remainText.text);
		Assert.Equal("Success : 0 / 3", game.achievementText.text);
		Assert.Equal(4, game.trash.GetComponent<TargetMover>().speed);

		// After four misses two of six shots remain, too few for a quota of three; 2 hits from 6
		// throws gives the 33%.
		for (int miss = 0; miss < 4; miss++) {
			Throw(false);
		}
		Assert.Equal("Game Over !", game.messageText.text);
		Assert.Equal("You have completed 2 levels with a game accuracy of 33%", game.finishedText.text);
		Assert.Equal("", game.levelText.text);
		Engine.typed = "Ann";
		Engine.Frame();
		// The name is typed in one frame and submitted with Return in the next; one more frame
		// lets the high-score scene draw its table.
		Engine.key = KeyCode.Return;
		Engine.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Engine.Frame();
		Assert.Equal("Label: Ann | Label: Level 2 | Label: 33 %", Engine.lines[4]);
	}

	[Fact]
	public void Fire1WithNoShotsLeftThrowsNothing() {
		Open(1);
		// With no delay between shots every frame's press fires, yet only level 1's five books are
		// thrown.
		Find<PlayerController>().fireRate = 0;
		WaitForTrash(false);
		for (int frame = 0; frame < 10; frame++) {
			Engine.button = "Fire1";
			Engine.Frame();
		}
		Assert.Equal(5, Object.FindObjectsOfType(typeof(Mover)).Length);
		Assert.Equal("Remaining shots : 0", Find<GameController>().remainText.text);
	}

	[Fact]
	public void HiScoreInsertsAPendingScoreAndResetRestoresTheDefaults() {
		// A pending score in the Temp keys; level 11 is shown as Level MAX, and the keys are
		// deleted once it is inserted.
		PlayerPrefs.SetString("MIFHiScore_TempName", "Max");
		PlayerPrefs.SetInt("MIFHiScore_TempLevel", 11);
		PlayerPrefs.SetInt("MIFHiScore_TempAccuracy", 80);
		Open(3);
		Assert.Equal("Label: Max | Label: Level MAX | Label: 80 %", Engine.lines[1]);
		Assert.Equal("Label: Player | Label: Level 2 | Label: 15 %", Engine.lines[5]);
		Assert.False(PlayerPrefs.HasKey("MIFHiScore_TempName"));

		Click("Reset Hi-Score");
		// The reset happens during the click frame's OnGUI, after the table is drawn, so one more
		// frame shows the defaults.
		Engine.Frame();
		Assert.Equal("Label: Player | Label: Level 5 | Label: 30 %", Engine.lines[1]);
		Click("Main Menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CreditsApplyTheSavedColoursAndMainMenuOpensTheMenu() {
		Open(4);
		CreditsController credits = Find<CreditsController>();
		PlayerPrefs.SetString("TargetColor", credits.listcolors[3].ToString());
		PlayerPrefs.SetString("TextColor", credits.listcolors[4].ToString());
		Click("Main Menu");
		// The controller found before the load still holds the colours applied in the click frame.
		Assert.Equal(credits.listcolors[3], credits.trash.renderer.material.color);
		Assert.Equal(credits.listcolors[4], credits.displayTexts[0].color);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ALevelCanBeCompletedWhileTheShotsLeftCanStillMeetTheQuota() {
		Open(1);
		GameController game = Find<GameController>();
		// Level 1 has five shots and two successes complete it: after 3 misses 2 shots remain,
		// enough for 2; after 4 only 1 remains, and one success makes it possible again.
		for (int shot = 0; shot < 3; shot++) {
			game.AddShoot();
		}
		Assert.True(game.IsLevelCompletePossible());
		game.AddShoot();
		Assert.False(game.IsLevelCompletePossible());
		game.AddSuccess();
		Assert.True(game.IsLevelCompletePossible());
		Assert.False(game.IsLevelCompleted());
		game.AddSuccess();
		Assert.True(game.IsLevelCompleted());
	}

	[Fact]
	public void EachLevelGivesMoreShotsAHigherQuotaAndAFasterTrashAndTheEleventhEndsTheGame() {
		Open(1);
		GameController game = Find<GameController>();
		// Levels 2 to 4: shots 6, 7, 9, quota 3 to 5, trash speed 4 to 6.
		int[] shots = { 6, 7, 9 };
		int[] quota = { 3, 4, 5 };
		for (int i = 0; i < 3; i++) {
			game.NextLevel();
			Assert.Equal(shots[i], game.maxShot);
			Assert.Equal(quota[i], game.ToAchieve);
			Assert.Equal(4 + i, game.trash.GetComponent<TargetMover>().speed);
		}
		// One success in two shots gives 50%; seven more NextLevel calls reach level 11, and the
		// frame writes the finished text.
		game.AddShoot();
		game.AddShoot();
		game.AddSuccess();
		for (int i = 3; i < 10; i++) {
			game.NextLevel();
		}
		Engine.Frame();
		Assert.Equal("You have completed 11 levels with a game accuracy of 50%", game.finishedText.text);
	}

	[Fact]
	public void TheStartPrintsTheCommandsForAClickWithABadNumber() {
		// "#x" is no number, so the first line prints the commands; the second opens Options, and
		// the end of input ends Main.
		Console.SetIn(new StringReader("click Red #x\nclick Options\n"));
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Program.Main();
		Assert.Contains("commands: click", output.ToString());
		Assert.Equal(2, Application.loadedLevel);
	}
}
