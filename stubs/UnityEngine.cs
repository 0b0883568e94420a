// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, and
// Host, which does the engine's part for the example and the tests: it keeps the scene's objects
// and runs frames (Awake, Start, Update, coroutines in scaled time). Nothing is drawn, heard or
// simulated; positions and rotations are world values that a parent does not carry to its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.ActiveComponents ().OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is Transform t) {
				transform = t;
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform> ();

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		/// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public Transform Find (string n)
		{
			return children.FirstOrDefault (c => c.gameObject.name == n);
		}

		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Host.StartRoutine (routine);
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>Not Unity's: the clips asked for, in turn, since no sound is made.</summary>
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color black { get { return new Color (0, 0, 0, 1); } }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor = new Color (1, 1, 1, 1);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x; this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		/// <summary>Degrees about z, then x, then y, as the engine orders them.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360, s = Math.Sin (half);
			return new Quaternion ((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt (float f)
		{
			return (int)Math.Floor (f);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		/// <summary>Set by the host: a development build.</summary>
		public static bool isDebugBuild;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	/// <summary>Kept in memory for the run, where the engine keeps them on disk.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Application
	{
		/// <summary>Player settings, set by the host.</summary>
		public static string companyName = "", identifier = "";

		/// <summary>Not Unity's: the last address asked for, since no browser or store is opened.</summary>
		public static string openedURL;

		public static void OpenURL (string url)
		{
			openedURL = url;
		}
	}

	/// <summary>
	/// Not Unity's: the engine's part. Objects made since the last Clear form the scene. Each Frame
	/// wakes behaviours whose object is first active, starts them, updates the active ones, then
	/// resumes coroutines: after `yield return null` on the next frame, after WaitForSeconds once
	/// that much scaled time has passed, whether or not their object is still active.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static double clock;
		static int frame;

		class Routine
		{
			public IEnumerator body;
			public double resumeAt;
			public int resumeFrame;
		}

		/// <summary>A scene change: every object and coroutine goes.</summary>
		public static void Clear ()
		{
			objects.Clear ();
			routines.Clear ();
		}

		public static void Frame (float step = 0.1f)
		{
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			frame++;
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.awoken)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started)) {
				Call (b, "Update");
			}
			foreach (Routine r in routines.ToArray ()) {
				if (frame >= r.resumeFrame && clock >= r.resumeAt) {
					Step (r);
				}
			}
		}

		/// <summary>Runs frames of the given step for that many unscaled seconds.</summary>
		public static void Run (float seconds, float step = 0.1f)
		{
			for (int i = (int)Math.Round (seconds / step); i > 0; i--) {
				Frame (step);
			}
		}

		internal static void StartRoutine (IEnumerator body)
		{
			Routine r = new Routine { body = body };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = clock + (wait == null ? 0 : wait.seconds);
			r.resumeFrame = frame + 1;
		}

		internal static IEnumerable<Component> ActiveComponents ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return ActiveComponents ().OfType<MonoBehaviour> ().ToList ();
		}

		static void Call (MonoBehaviour b, string method)
		{
			b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
