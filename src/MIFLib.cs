/*
 * Provides static helpers that center GUI elements horizontally, plus a five-entry leaderboard
 * stored in PlayerPrefs under MIFHiScore<index>_Name, _Level and _Accuracy keys. Entries are
 * ordered by level descending, then accuracy descending. HasHiScore finds the slot a result would
 * take, and SaveHighScore reads the entries, inserts the new one and writes back the first five.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MakeItFullEngine {
	public class Scores {
		public string name;
		public int level;
		public int accuracy;
	}
	
	public class MIFLib
	{	
		const int LeaderboardLength = 5;
		
		/// <summary>
		/// Splits a boxWidth-wide area centered on screen into nb equal slots and centers a button
		/// in each; screen 800, boxWidth 400, nb 2 and btnWidth 100 give x positions 250 and 450.
		/// </summary>
		public static Rect[] CalculateCoordButtons (int boxWidth, float yPos, int nb, int btnWidth, int btnHeight, int ctrlSpace) {
			Rect[] tmpGUIRect = new Rect[nb];
			float screenCX = (float)Screen.width/2;
			float virtualBoxWidth = (float) boxWidth/(float)nb;
			float hVirtualBoxWidth = virtualBoxWidth/2;
			float startBoxAt = screenCX - ((float)boxWidth/2);

			for (int i = 0; i < nb; i++) {
				float btnAt = startBoxAt + ((virtualBoxWidth*i) + hVirtualBoxWidth) - ((float)btnWidth/2);				
				tmpGUIRect[i] = new Rect(btnAt,yPos,btnWidth,btnHeight);
			}
			return tmpGUIRect;
		}
		
		/// <summary>
		/// Returns left edges for boxes laid in a row, boxSpacing apart and centered: boxes 100 and
		/// 200, spacing 20 and screen 500 give a total of 320 and coordinates 90 and 210.
		/// </summary>
		public static float[] CalcCoord (float[] box, float boxSpacing, float screen) {
			float[] coord = new float[box.Length];
			
			// Calculate total width
			float totalWidth = 0f;
			for (int i = 0; i < box.Length; i++) {
				totalWidth += box[i];
			}
			totalWidth += boxSpacing * (box.Length - 1);
			
			// Calculate center
			float halfWidth = (screen - totalWidth) / 2f;
			
			// current offset
			float offset = 0f;
			
			// Fill the coord array
			for (int i = 0; i < box.Length; i++) {
				if (i > 0) {
					offset += box[i - 1];
				}
				coord[i] = halfWidth + boxSpacing * i + offset;
			}
			
			// return coordinates
			return coord;
		}
		
		public static void SaveHighScore(string name, int level, int accuracy) {
		
			// create a List of 'Scores' type
			List<Scores> Leaderboard = new List<Scores>();
			
			// Parse PlayerPrefs to fill the List
			// PlayerPrefs where score exists will be parsed
			int i = 0;
			// Reading stops at the first missing index, so entries must be contiguous from 0.
			while ((i < LeaderboardLength) 
				&& PlayerPrefs.HasKey("MIFHiScore" + i + "_Level"))
			{
			    Scores PlayerPrefsScore = new Scores();
				PlayerPrefsScore.name =	PlayerPrefs.GetString("MIFHiScore" + i + "_Name");
				PlayerPrefsScore.level = PlayerPrefs.GetInt("MIFHiScore" + i + "_Level");
				PlayerPrefsScore.accuracy =	PlayerPrefs.GetInt("MIFHiScore" + i + "_Accuracy");
				Leaderboard.Add(PlayerPrefsScore);
				i++;
			}
			
			// Empty Leaderboard
			if (Leaderboard.Count == 0) {
				Scores LScore = new Scores();
				LScore.name = name;
				LScore.level = level;
				LScore.accuracy = accuracy;
				Leaderboard.Add(LScore);
			} else {
				// Browse the Leaderboard to insert the new score
				i = 0;
				// The new score goes before the first entry with a lower level, or an equal level
				// and no higher accuracy, so ties go ahead of older entries; with no such entry
				// nothing is inserted.
				while (i < Leaderboard.Count &&  i < LeaderboardLength) {
					// A higher level goes first
					if (level > Leaderboard[i].level) {
						Scores PlayerScore = new Scores();
						PlayerScore.name = name;
						PlayerScore.level = level;
						PlayerScore.accuracy = accuracy;
						Leaderboard.Insert(i,PlayerScore);
						break;			
					} 
					// If the same level, we verify accuracy
					if ((level == Leaderboard[i].level 
						&& accuracy >= Leaderboard[i].accuracy)) {
						Scores PlayerScore = new Scores();
						PlayerScore.name = name;
						PlayerScore.level = level;
						PlayerScore.accuracy = accuracy;
						Leaderboard.Insert(i,PlayerScore);
						break;
					}
					i++;
				}
			}
			
			// Save Scores to PlayerPrefs
			i = 0;
			// Only five entries are written, so an insertion pushes the old fifth entry out.
			while (i < LeaderboardLength && i < Leaderboard.Count) {
				PlayerPrefs.SetString("MIFHiScore" + i + "_Name", Leaderboard[i].name);
				PlayerPrefs.SetInt("MIFHiScore" + i + "_Level", Leaderboard[i].level);
				PlayerPrefs.SetInt("MIFHiScore" + i + "_Accuracy", Leaderboard[i].accuracy);
				i++;
			}			
		}
		
		public static int HasHiScore(int level, int accuracy) {
			// Returns the first slot whose entry the result beats, or ties at equal level; an
			// empty leaderboard yields -1.
			for (int i = 0; i < LeaderboardLength; i++) {
				if (PlayerPrefs.HasKey("MIFHiScore" + i + "_Level")
					&& PlayerPrefs.HasKey("MIFHiScore" + i + "_Accuracy")
				) {
					if (level > PlayerPrefs.GetInt("MIFHiScore" + i + "_Level")) {
						return i;
					}
					if (level == PlayerPrefs.GetInt("MIFHiScore" + i + "_Level")
						&& accuracy >= PlayerPrefs.GetInt("MIFHiScore" + i + "_Accuracy")) {
						return i;
					}
				}
			}
			return -1;
		}
	}
}
