/*
 * Checks the high-score table that MIFLib keeps in PlayerPrefs as five numbered rows, and its
 * centring helpers, each test on a new prefs file.
 */
using System.IO;
using UnityEngine;
using MakeItFullEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MIFLibTests {
	public MIFLibTests() {
		Engine.prefsPath = Path.GetTempFileName();
	}

	static string Row(int i) {
		return PlayerPrefs.GetString("MIFHiScore" + i + "_Name") + " " + PlayerPrefs.GetInt("MIFHiScore" + i + "_Level")
			+ " " + PlayerPrefs.GetInt("MIFHiScore" + i + "_Accuracy");
	}

	static void FillTable() {
		// Rows P1 to P5 at levels 1 to 5, accuracy 5 times the level.
		for (int level = 1; level <= 5; level++) {
			MIFLib.SaveHighScore("P" + level, level, 5 * level);
		}
	}

	[Fact]
	public void SaveHighScoreOrdersByLevelThenAccuracyAndKeepsFiveRows() {
		FillTable();
		// A tie on level goes by accuracy, an equal row goes ahead of P2 and pushes it out, and
		// level 1 at 99% stays below every row.
		MIFLib.SaveHighScore("Higher", 4, 0);
		MIFLib.SaveHighScore("Accurate", 2, 10);
		MIFLib.SaveHighScore("Below", 1, 99);

		Assert.Equal(new[] { "P5 5 25", "P4 4 20", "Higher 4 0", "P3 3 15", "Accurate 2 10" },
			new[] { Row(0), Row(1), Row(2), Row(3), Row(4) });
		Assert.False(PlayerPrefs.HasKey("MIFHiScore5_Name"));
	}

	[Fact]
	public void HasHiScoreGivesThePositionOrMinusOneBelowAll() {
		FillTable();

		// A tie with P3 takes its place 2; below P1's 1 and 5 gives -1.
		Assert.Equal(2, MIFLib.HasHiScore(3, 15));
		Assert.Equal(0, MIFLib.HasHiScore(6, 0));
		Assert.Equal(-1, MIFLib.HasHiScore(1, 4));
	}

	[Fact]
	public void CoordinatesAreCentredOnTheScreen() {
		// 100 + 10 + 200 = 310 wide, so it starts at (1000 - 310) / 2 = 345 and the second at 345
		// + 110 = 455.
		float[] coord = MIFLib.CalcCoord(new float[] { 100, 200 }, 10, 1000);
		// Buttons step 100 apart, the middle one centred on the screen, at the given y of 50.
		Rect[] buttons = MIFLib.CalculateCoordButtons(300, 50, 3, 40, 20, 5);

		Assert.Equal(new float[] { 345, 455 }, coord);
		Assert.Equal(new float[] { 392, 492, 592 }, new[] { buttons[0].x, buttons[1].x, buttons[2].x });
		Assert.Equal(Screen.width / 2, buttons[1].x + buttons[1].width / 2);
		Assert.Equal(50, buttons[2].y);
	}
}
