/*
 * Shows the last run's score, which is read from the "Score" preference that GameController
 * stores. When HighScoreLib finds that score in the saved top five, it also labels the rank.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class GameOver : MonoBehaviour
{
	public GameOver ()
	{
	}
	public virtual void  Start ()
	{
		var val = "" + PlayerPrefs.GetInt ("Score");

		var ScoreTextGameObject = GameObject.Find ("Score");
		((exSpriteFont)ScoreTextGameObject.GetComponent (typeof(exSpriteFont))).text = (val) + ("秒");
		// An empty string means no table entry equals the score, so the NewRecord label keeps its
		// scene text.
		var NewRecordText = HighScoreLib.NewRecordText (val, 5);
		if (NewRecordText != "") {
			var NewRecordObject = (exSpriteFont)GameObject.Find ("NewRecord").GetComponent (typeof(exSpriteFont));
			NewRecordObject.text = "新記録 " + (NewRecordText) + ("位");
		}
	}

	public virtual void  Update ()
	{
	}
	public virtual void  Main ()
	{
	}
}
