/*
 * Handles clicks on menu-style screens. Each frame with a left click, it casts a ray from the main
 * camera through the mouse position and acts on the name of the object hit. Most buttons load a
 * scene. The more-games button instead calls into Android through the Java bridge. Before a scene
 * load, a coroutine briefly greys the clicked label.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class Button : MonoBehaviour
{
	public Button ()
	{
	}
	public virtual void  Start ()
	{
		Debug.Log (Screen.width);
	}
	public virtual void  Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// 10000 is the maximum ray distance. A click that hits no collider within it is
			// ignored.
			if (Physics.Raycast (ray, out hit, 10000)) {
				//ボタン動作
				var name = hit.collider.gameObject.name;
				if (name == "button_start") {
					StartCoroutine_Auto (buttonDown ("button_start"));
					// The coroutine is only started, not awaited, so the level load is requested
					// in the same frame as the grey-out.
					Application.LoadLevel ("Game");
				} else if (name == "button_highscore") {
					StartCoroutine_Auto (buttonDown ("button_highscore"));
					Application.LoadLevel ("HighScore");
				} else if (name == "button_home") {
					StartCoroutine_Auto (buttonDown ("button_home"));
					Application.LoadLevel ("Home");
				} else if (name == "button_retry") {
					StartCoroutine_Auto (buttonDown ("button_retry"));
					Application.LoadLevel ("Game");
				} else if (name == "button_moregames") {
					moregame ();
				} else if (name == "button_worldranking") {
				}
			}
		}
	}

	public virtual void  moregame ()
	{
		// Builds the Java controller object and calls its show method with the running Unity
		// activity. This works only when the Android Java classes are present.
		var obj = new AndroidJavaObject ("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		var cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		var currentActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		obj.Call ("show", currentActivity);
	}

	/// <summary>
	/// The object is looked up by name on every access. Both gradient colours are set to grey, and
	/// after 0.1 s of scaled time they return to black.
	/// </summary>
	public virtual IEnumerator  buttonDown (string name)
	{
		((exSpriteFont)GameObject.Find (name).GetComponent (typeof(exSpriteFont))).topColor = Color.gray;
		((exSpriteFont)GameObject.Find (name).GetComponent (typeof(exSpriteFont))).botColor = Color.gray;
		yield return new WaitForSeconds (0.1f);
		((exSpriteFont)GameObject.Find (name).GetComponent (typeof(exSpriteFont))).topColor = Color.black;
		((exSpriteFont)GameObject.Find (name).GetComponent (typeof(exSpriteFont))).botColor = Color.black;
	}

	public virtual void  Main ()
	{
	}
}
