/*
 * Moves the car sprite every frame and grows or shrinks it, depending on the static direction
 * flag. GameController's accel and brake input also write that flag. A self-rescheduling Invoke
 * chain re-randomises the flag at random intervals and speeds the car up a little each time.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class Car : MonoBehaviour
{
	private float interval;
	[System.NonSerialized]
	public static int direction;
	private float speed;
	private float speedScale;

	public Car ()
	{
	}
	public virtual void  Awake ()
	{
		interval = 0.5f;
		// The integer form of Random.Range excludes its upper bound, so the result is 0 or 1.
		direction = UnityEngine.Random.Range (0, 2);
		speed = 30;
		speedScale = 0.1f;
		Invoke ("RandomMoveCar", interval);
	}
	public virtual void  Start ()
	{
	}
	public virtual void  Update ()
	{
		// The scale step is tied to deltaTime, so growth per second stays steady at any frame
		// rate.
		float scale = (Time.deltaTime * speedScale);
		if (direction == 0) {
			//	上昇
			gameObject.transform.localPosition = (gameObject.transform.localPosition - new Vector3 (0, (Time.deltaTime * speed), 0));
			((exSprite)gameObject.GetComponent (typeof(exSprite))).scale = (((exSprite)gameObject.GetComponent (typeof(exSprite))).scale + new Vector2 (scale, scale));
		} else {
			//	下降
			gameObject.transform.Translate (new Vector3 (0, (Time.deltaTime * speed), 0));
			((exSprite)gameObject.GetComponent (typeof(exSprite))).scale = (((exSprite)gameObject.GetComponent (typeof(exSprite))).scale - new Vector2 (scale, scale));
		}
	}
	public virtual void  RandomMoveCar ()
	{
		// The next change comes 0.2 to 1 seconds later.
		interval = UnityEngine.Random.Range (0.2f, 1);
		direction = UnityEngine.Random.Range (0, 2);
		// Growth compounds at 0.5% per call. After 100 calls, speed is about 30 × 1.647 ≈ 49.4.
		speed *= 1.005f;
		speedScale *= 1.005f;
		Invoke ("RandomMoveCar", interval);
	}
	public virtual void  Main ()
	{
	}
}
