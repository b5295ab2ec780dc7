/*
 * When the home screen starts, this moves the world-ranking button to x = 1000 and keeps its y and
 * z.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class Home : MonoBehaviour
{
	public Home ()
	{
	}
	public virtual void  Start ()
	{
		var button_worldranking = GameObject.Find ("button_worldranking");
		button_worldranking.transform.position = new Vector3 (1000, button_worldranking.transform.position.y, button_worldranking.transform.position.z);
	}

	public virtual void  Update ()
	{
	}
	public virtual void  Main ()
	{
	}
}
