/*
 * Unity component whose constructor, start hook, banner hook and Main are all empty, so attaching
 * it does nothing at runtime.
 */
using System; using Boo.Lang; using System.Collections; using System.Collections.Generic; using System.Text.RegularExpressions; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
public class Banner : MonoBehaviour
{
	public Banner ()
	{
	}
	public virtual void  Start ()
	{
	}
	public virtual void  ShowBanner ()
	{
	}
	public virtual void  Main ()
	{
	}
}
