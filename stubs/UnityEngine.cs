// Stand-in for the game engine (UnityEngine): the members the scripts call, with the engine's plain
// behaviour (frame loop, messages by name, Invoke and coroutines on scaled time, scenes loaded at the
// end of a frame, an orthographic camera of one unit a pixel, PlayerPrefs in a file), plus Engine,
// the few calls a host needs to drive it. There is no renderer, physics or sound here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> BuildScene;	// the host creates the named scene's objects
		public static string scene;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static List<(double due, IEnumerator routine)> routines = new List<(double, IEnumerator)> ();
		static double time;
		internal static string pending;

		public static void Load (string name)
		{
			objects.Clear ();
			routines.Clear ();
			scene = name;
			pending = null;
			BuildScene (name);
			foreach (var o in objects.ToArray ())
				if (o.active)
					Awaken (o);
		}

		public static void Step (float frameTime)
		{
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			var live = Behaviours ();
			foreach (var m in live.Where (m => !m.started)) {
				m.started = true;
				m.Send ("Start");
			}
			foreach (var m in live.Where (m => m.gameObject.active))
				m.Send ("Update");
			foreach (var r in routines.Where (r => r.due <= time).ToArray ()) {
				routines.Remove (r);
				Run (r.routine);
			}
			Input.was = Input.held;
			if (pending != null)
				Load (pending);
		}

		public static void Send (string message, params object[] args)
		{
			foreach (var m in Behaviours ())
				m.Send (message, args);
		}

		static List<MonoBehaviour> Behaviours () => objects.Where (o => o.active).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		internal static void Awaken (GameObject o)
		{
			foreach (var m in o.components.OfType<MonoBehaviour> ().Where (m => !m.awoken).ToArray ()) {
				m.awoken = true;
				m.Send ("Awake");
			}
		}

		/// <summary>
		/// Routines run here until they end or a scene loads, even after their object is set
		/// inactive, whereas Unity stops a behaviour's coroutines when its object is deactivated.
		/// </summary>
		internal static void Run (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public AudioSource audio => (AudioSource)gameObject.GetComponent (typeof(AudioSource));

		public void Invoke (string methodName, float time) => StartCoroutine_Auto (After (time, methodName));

		public void StartCoroutine_Auto (IEnumerator routine) => Engine.Run (routine);

		IEnumerator After (float seconds, string methodName)
		{
			yield return new WaitForSeconds (seconds);
			Send (methodName);
		}

		internal void Send (string message, params object[] args) =>
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
	}

	public class GameObject
	{
		public string name;
		public readonly Transform transform = new Transform ();
		internal readonly List<Component> components;
		bool on = true;

		public GameObject (string name, params Component[] components)
		{
			this.name = name;
			this.components = components.ToList ();
			foreach (var c in components)
				c.gameObject = this;
			Engine.objects.Add (this);
		}

		public bool active {
			get => on;
			set {
				on = value;
				if (value)
					Engine.Awaken (this);
			}
		}

		/// <summary>
		/// Only the object's own flag counts in this stub; Unity's Find also skips objects whose
		/// parents are inactive.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.Find (o => o.on && o.name == name);

		public Component GetComponent (Type type) => components.Find (type.IsInstanceOfType);
	}

	public class Transform
	{
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate (Vector3 translation) => localPosition += translation;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color gray => new Color (0.5f, 0.5f, 0.5f);
		public static Color black => new Color (0, 0, 0);
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	// A box of the given size (200 x 100 unless set) around its object's position.
	public class Collider : Component
	{
		public Vector2 size = new Vector2 (200, 100);
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			// Unlike Unity, which returns the nearest collider along the ray within the distance,
			// this stub ignores direction and distance and takes the first active object, in
			// creation order, whose box holds the ray origin's x and y.
			hitInfo = new RaycastHit {
				collider = Engine.objects.Where (o => o.active).Select (o => (Collider)o.GetComponent (typeof(Collider))).FirstOrDefault (c => c != null
					&& Math.Abs (ray.origin.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs (ray.origin.y - c.transform.position.y) <= c.size.y / 2)
			};
			return hitInfo.collider != null;
		}
	}

	// Orthographic, one world unit a screen pixel, centred on the world origin.
	public class Camera
	{
		public static Camera main = new Camera ();
		public Vector3 ScreenToWorldPoint (Vector3 position) => new Vector3 (position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
		public Ray ScreenPointToRay (Vector3 position) => new Ray { origin = ScreenToWorldPoint (position) };
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool held;	// set by the host: the screen is touched at mousePosition
		internal static bool was;
		/// <summary>
		/// The button number is ignored in this stub, unlike Unity, which reports each mouse button
		/// apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => held && !was;
		public static bool GetMouseButton (int button) => held;
		public static bool GetMouseButtonUp (int button) => !held && was;
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		public static void LoadLevel (string name) => Engine.pending = name;	// taken at the end of the frame
	}

	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.tsv";
		static Dictionary<string, string> values;
		static Dictionary<string, string> Values => values ??= File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('\t', 2)).ToDictionary (p => p[0], p => p[1])
			: new Dictionary<string, string> ();

		public static bool HasKey (string key) => Values.ContainsKey (key);
		public static string GetString (string key) => Values.GetValueOrDefault (key, "");
		public static void SetString (string key, string value) => Values[key] = value;
		public static int GetInt (string key) => int.Parse (Values.GetValueOrDefault (key, "0"));
		public static void SetInt (string key, int value) => Values[key] = value.ToString ();
		public static void DeleteAll () => Values.Clear ();
		public static void Save () => File.WriteAllLines (file, Values.Select (p => p.Key + "\t" + p.Value));
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned here, while Unity's float
		/// Range can return it.
		/// </summary>
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);
	}

	public class AudioSource : Component
	{
		public void Play () { }	// no sound device here
	}
}
