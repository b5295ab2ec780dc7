/*
 * Keeps a top-N score table in the "HighScores" preference as a '|'-joined string of eight-digit,
 * zero-padded numbers in descending order. SaveHighScore adds a score and trims the table.
 * CheckRankIn returns the 1-based position of the first entry equal to a score, or 0 if there is
 * none.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class HighScoreLib : MonoBehaviour
{
	public HighScoreLib ()
	{
	}
	public static  int CheckRankIn (string new_score, int highScoreSize)
	{
		var array = new UnityScript.Lang.Array (highScoreSize);
		var key = "HighScores";
		if (PlayerPrefs.HasKey (key)) {
			array = PlayerPrefs.GetString (key).Split ('|');
		} else {
			for (var i = 0; i < highScoreSize; i++) {
				array [i] = "0";
			}
		}
		for (var i = 1; i < highScoreSize+1; i++) {
			var score = System.Convert.ToInt32 (array [i - 1]);
			// A score of 0 never ranks, even when the table is filled with zeros.
			if (UnityBuiltins.parseInt (new_score) == score && score != 0) {
				return i;
			}
		}
		return 0;
	}
	public static  string NewRecordText (string new_score, int highScoreSize)
	{
		var rankIn = CheckRankIn (new_score, highScoreSize);
		if (rankIn == 0) {
			return "";
		}
		return "" + rankIn;
	}
	public static  void  SaveHighScore (string new_score, int highScoreSize)
	{
		var array = new UnityScript.Lang.Array (highScoreSize);
		var key = "HighScores";
		if (PlayerPrefs.HasKey (key)) {
			array = PlayerPrefs.GetString (key).Split ('|');
		} else {
			for (var i = 0; i < highScoreSize; i++) {
				// The defaults are padded here, unlike the "0" defaults elsewhere. Both parse to
				// 0.
				array [i] = "00000000";
			}
		}
		// Padding makes the string sort match numeric order. 42 becomes "00000042", which sorts
		// below "00000100", whereas "42" would sort above "100".
		var new_score_padded = String.Format ("{0:D8}", UnityBuiltins.parseInt (new_score));
		array.Add (new_score_padded);
		array.sort ();
		array.Reverse ();
		// After the add there are N+1 entries. Index N is now the smallest, so it is dropped.
		array.RemoveAt (highScoreSize);
		PlayerPrefs.SetString (key, array.join ("|"));
		PlayerPrefs.Save ();
	}
	public virtual void  Main ()
	{
	}
}
