/*
 * Runs the driving scene. Awake finds scene objects by name, resets the shared score, and starts a
 * countdown. The countdown shows the digits one second apart, then reveals the car and starts a
 * one-second score tick. Update raycasts mouse input: a press handles pause, resume, home and
 * button tinting; holding over accel or brake sets Car.direction; release restores the tints.
 * Every frame the car's height becomes a distance readout, and leaving the 10–20 m band calls
 * GameOver.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class GameController : MonoBehaviour
{
	[System.NonSerialized]
	public static GameObject scoreGameObject;
	[System.NonSerialized]
	public static int score;
	[System.NonSerialized]
	public static bool sound_on;
	private GameObject bgGameObject;
	private GameObject accelObject;
	private GameObject breakObject;
	private GameObject carObject;
	private GameObject kyoriObject;
	[System.NonSerialized]
	public static float speed;
	[System.NonSerialized]
	public static float speedScale;
	private GameObject countdown1GameObject;
	private GameObject countdown2GameObject;
	private GameObject countdown3GameObject;
	private GameObject BackgroundCountdownGameObject;

	public GameController ()
	{
	}
	public virtual void  Awake ()
	{
		scoreGameObject = GameObject.Find ("Score");
		score = 0;
		sound_on = true;
		bgGameObject = GameObject.Find ("Background");
		accelObject = GameObject.Find ("button_accel");
		breakObject = GameObject.Find ("button_break");
		carObject = GameObject.Find ("Car");
		kyoriObject = GameObject.Find ("Kyori");
		speed = 30;
		speedScale = 0.1f;
		countdown1GameObject = GameObject.Find ("Countdown1");
		countdown2GameObject = GameObject.Find ("Countdown2");
		countdown3GameObject = GameObject.Find ("Countdown3");
		BackgroundCountdownGameObject = GameObject.Find ("BackgroundCountdown");
		StartCoroutine_Auto (Countdown ());
	}
	public virtual void  Start ()
	{
	}
	public virtual IEnumerator  Countdown ()
	{
		// The car stays inactive for the whole countdown. The countdown panel is moved to x = 0 to
		// show it.
		carObject.active = false;
		BackgroundCountdownGameObject.transform.position = new Vector3 (0, BackgroundCountdownGameObject.transform.position.y, BackgroundCountdownGameObject.transform.position.z);
		countdown1GameObject.active = false;
		countdown2GameObject.active = false;
		// Countdown3 is not touched before this wait, so it shows whatever state the scene gave
		// it. Then the digits step 3, 2, 1, one second apart.
		yield return new WaitForSeconds (1);
		countdown2GameObject.active = true;
		countdown3GameObject.active = false;
		yield return new WaitForSeconds (1);
		countdown1GameObject.active = true;
		countdown2GameObject.active = false;
		yield return new WaitForSeconds (1);
		// The panel is hidden by moving it to x = 10000, not by deactivating it.
		BackgroundCountdownGameObject.transform.position = new Vector3 (10000, BackgroundCountdownGameObject.transform.position.y, BackgroundCountdownGameObject.transform.position.z);
		carObject.active = true;
		Invoke ("ScoreCount", 1);
	}
	public virtual void  ScoreCount ()
	{
		// Each tick adds one second and reschedules itself. Invoke runs on scaled time, so a pause
		// with timeScale 0 stops the count.
		score++;
		((exSpriteFont)scoreGameObject.GetComponent (typeof(exSpriteFont))).text = (score) + ("秒");
		Invoke ("ScoreCount", 1);
	}
	
	public virtual void  Update ()
	{
		Ray ray;
		RaycastHit hit;
		if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 10000)) {
				if ("button_pause" == hit.collider.gameObject.name) {
					bgGameObject.transform.position = new Vector3 (0, bgGameObject.transform.position.y, bgGameObject.transform.position.z);
					// A timeScale of 0 freezes Car's deltaTime-based movement and the score ticks
					// until resume sets it back to 1.
					Time.timeScale = 0;
				}
				if ("button_resume" == hit.collider.gameObject.name) {
					bgGameObject.transform.position = new Vector3 (10000, bgGameObject.transform.position.y, bgGameObject.transform.position.z);
					Time.timeScale = 1.0f;
				}
				if ("button_home" == hit.collider.gameObject.name) {
					bgGameObject.transform.position = new Vector3 (10000, bgGameObject.transform.position.y, bgGameObject.transform.position.z);
					Time.timeScale = 1.0f;
					Application.LoadLevel ("Home");
				}
				if ("button_accel" == hit.collider.gameObject.name) {
					((exSprite)accelObject.GetComponent (typeof(exSprite))).color = new Color (0.3f, 0.3f, 0.3f, 0.8f);
				}
				if ("button_break" == hit.collider.gameObject.name) {
					((exSprite)breakObject.GetComponent (typeof(exSprite))).color = new Color (0.3f, 0.3f, 0.3f, 0.8f);
				}
				// Any hit on the press frame returns here. This skips the held-button check and
				// the distance check for that frame.
				return;
			}
		}
		if (Input.GetMouseButton (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 10000)) {
				if ("button_accel" == hit.collider.gameObject.name) {
					Car.direction = 0;
				}
				if ("button_break" == hit.collider.gameObject.name) {
					Car.direction = 1;
				}
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			((exSprite)accelObject.GetComponent (typeof(exSprite))).color = new Color (1, 1, 1);
			((exSprite)breakObject.GetComponent (typeof(exSprite))).color = new Color (1, 1, 1);
		}
		// Example: car y = 30 gives 26 m, and y = −70 gives 16 m. The safe band of 10–20 m matches
		// y from −130 to −30.
		float kyori = (26 + ((carObject.transform.position.y - 30) / 10));
		((exSpriteFont)kyoriObject.GetComponent (typeof(exSpriteFont))).text = string.Format ("{0:0.00}", (kyori)) + ("m");
		if (kyori >= 10 && kyori <= 20) {
			
		} else {
			// GameOver runs on any frame where the distance is outside the band, including a pause
			// or the countdown.
			GameOver ();
		}
	}

	public virtual void  accel ()
	{
		
	}
	public virtual void  Click ()
	{
		// Clicks on the right half in world x, meaning x > 0, play the sound and add a point.
		// Other clicks end the game.
		if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x > 0) {
			audio.Play ();	//	audioComponent
			score++;
			((exSpriteFont)scoreGameObject.GetComponent (typeof(exSpriteFont))).text = ("") + (score);
		} else {
			GameOver ();
		}
	}
	//渋滞でゲームオーバーの場合
	public virtual void  GameOver ()
	{
		// The GameOver scene reads "Score" back for display. SaveHighScore merges the score into a
		// five-entry table.
		PlayerPrefs.SetInt ("Score", score);
		HighScoreLib.SaveHighScore ("" + score, 5);
		Application.LoadLevel ("GameOver");
	}
	public virtual void  Main ()
	{
	}
}
