/*
 * Fills the labels ScoreNum1 to ScoreNum5 from the '|'-separated "HighScores" preference. When
 * nothing is saved yet, it shows zeros.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class HighScore : MonoBehaviour
{
	
	public HighScore ()
	{
	}
	public virtual void  Start ()
	{
		var HighScoreSize = 5;
		var array = new UnityScript.Lang.Array (HighScoreSize);
		var key = "HighScores";
		if (PlayerPrefs.HasKey (key)) {
			// Saved entries are zero-padded to eight digits. ToInt32 drops the padding, so
			// "00000042" shows as 42秒.
			array = PlayerPrefs.GetString (key).Split ('|');
		} else {
			for (var i = 0; i < HighScoreSize; i++) {
				array [i] = "0";
			}
		}
		// The loop is 1-based to match the object names and reads array[i - 1].
		for (int i = 1; i<=HighScoreSize; i++) {
			var ScoreNumGameObject = GameObject.Find ("ScoreNum" + i);
			((exSpriteFont)ScoreNumGameObject.GetComponent (typeof(exSpriteFont))).text = "" + System.Convert.ToInt32 (array [i - 1]) + "秒";
		}
	}

	public virtual void  Update ()
	{
	}
	public virtual void  Main ()
	{
	}
}
