// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.EventSystems): not Unity's code, only the members that src/, example/ and tests/
// call. Host.cs runs the frames in Unity's order; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object reads as null and false, as in Unity.
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static bool operator == (Object a, Object b) => ReferenceEquals (a, b) || (ReferenceEquals (a, null) && !b) || (ReferenceEquals (b, null) && !a);
		public static bool operator != (Object a, Object b) => !(a == b);

		public static void Destroy (Object o) => Host.Destroy (o);
		/// <summary>
		/// This casts to GameObject, so a component argument throws here, while Unity keeps that
		/// component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) => ((GameObject)o).kept = true;
		public static T FindObjectOfType<T> () where T : Object => Host.Live ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Copies the object's name and tag to a new root object at the given pose; the blank
		/// placeholders that are instantiated have nothing more to copy.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity; activation only lets Host wake
		/// scripts that have not yet had Awake.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
			Host.Wake (this);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Adding a RectTransform replaces the object's Transform, as on a UI object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this, name = name };
			if (component is Transform t) {
				components.Remove (transform);
				transform = t;
			}
			components.Add (component);
			if (component is MonoBehaviour b && activeInHierarchy)
				Host.Awake (b);
			return component;
		}

		/// <summary>
		/// Only a whole-name match is found here, while Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Host.Live ().FirstOrDefault (g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time) => Host.invokes.Add (new Host.Call (this, methodName, Host.time + time));
		public void StartCoroutine (System.Collections.IEnumerator routine) => Host.Resume (new Host.Routine { owner = this, body = routine });
	}

	public class ScriptableObject : Object { }

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Keeps the world pose when the parent changes; children move with their parent.
		/// </summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			// There is no scale: the world position is the parent's position plus its rotation
			// applied to localPosition, while Unity also applies the parent's scale.
			get => parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition;
			set => localPosition = parentTransform ? Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position) : value;
		}

		public Quaternion rotation {
			get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
			set => localRotation = parentTransform ? Quaternion.Inverse (parentTransform.rotation) * value : value;
		}

		public Vector3 forward => rotation * new Vector3 (0, 0, 1);
		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];
		public void LookAt (Transform target) => LookAt (target.position);

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler (-Mathf.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}

		public void Translate (Vector3 translation) => position = position + rotation * translation;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2 (100, 100);
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);

		public void GetLocalCorners (Vector3[] corners)
		{
			float left = -pivot.x * sizeDelta.x, bottom = -pivot.y * sizeDelta.y;
			corners [0] = new Vector3 (left, bottom, 0);
			corners [1] = new Vector3 (left, bottom + sizeDelta.y, 0);
			corners [2] = new Vector3 (left + sizeDelta.x, bottom + sizeDelta.y, 0);
			corners [3] = new Vector3 (left + sizeDelta.x, bottom, 0);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp (t, 0, 1);
		public static Vector3 ClampMagnitude (Vector3 v, float maxLength) => v.magnitude > maxLength ? v * (maxLength / v.magnitude) : v;
		internal static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		/// <summary>
		/// Degrees; rotates about z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) => Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			float half = degrees * Mathf.Deg2Rad / 2, s = MathF.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (half));
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Abs (float f) => MathF.Abs (f);
		public static float Atan2 (float y, float x) => MathF.Atan2 (y, x);
		public static float Clamp (float value, float min, float max) => MathF.Max (min, MathF.Min (max, value));
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0, 1);
		public static int Min (int a, int b) => Math.Min (a, b);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color (0, 1, 0, 1);
		public static Color red => new Color (1, 0, 0, 1);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel => Host.loadedLevel;
		/// <summary>
		/// A name that was never registered gives −1, which Host reads as nothing pending, so the
		/// call does nothing; Unity logs an error instead.
		/// </summary>
		public static void LoadLevel (string name) => Host.pending = Host.IndexOf (name);
		public static void LoadLevel (int index) => Host.pending = index;
		public static AsyncOperation LoadLevelAsync (string name) => Host.loading = new AsyncOperation { scene = Host.IndexOf (name) };
		public static void OpenURL (string url) => Debug.Log ("Opening " + url);
		public static void Quit () => Debug.Log ("Quit");
	}

	/// <summary>
	/// A background scene load; its progress climbs to 0.9 over a few frames.
	/// </summary>
	public class AsyncOperation
	{
		internal int scene;
		public float progress { get; internal set; }
		internal bool isDone;
		public bool allowSceneActivation = true;
	}

	/// <summary>
	/// Kept in memory for the process.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public static void SetInt (string key, int value) => values [key] = value;
		public static int GetInt (string key) => values.TryGetValue (key, out object v) ? (int)v : 0;
		public static void SetString (string key, string value) => values [key] = value;
		public static string GetString (string key) => values.TryGetValue (key, out object v) ? (string)v : "";
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine ("  log: " + message);
		public static void LogError (object message) => Console.WriteLine ("  error: " + message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Only box colliders take part in the physics check.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public string playedState { get; private set; }
		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
		public void Play (string stateName) => playedState = stateName;
	}

	public class Camera : Behaviour { }

	public class AudioListener : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing ends playback here, so isPlaying stays true once set; in Unity it turns false
		/// when a non-looping clip finishes.
		/// </summary>
		public void Play () => isPlaying = true;
	}

	public class Sprite : Object { }

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class SerializeField : Attribute { }
	public class CreateAssetMenuAttribute : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent (Type requiredComponent) { } }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) => Application.LoadLevel (sceneName);
	}
}

namespace UnityEngine.EventSystems { }

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Slider : Component
	{
		/// <summary>
		/// There is no range: any value is kept as set, while Unity's Slider clamps it between
		/// minValue and maxValue.
		/// </summary>
		public float value;
	}
}
