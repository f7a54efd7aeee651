// Stand-in for the Unity engine's player loop, for the host alone (example/ and tests/): scenes
// registered by name in build order, the live objects, and frames of fixed length run in Unity's
// order: Start, FixedUpdate and the physics check, Update, due invokes and coroutine steps, then
// a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		// 1/64 s: a binary float adds it up exactly, so a timer of n seconds ends on its frame.
		const float frameLength = 1f / 64;

		internal record Call (MonoBehaviour owner, string method, float due);

		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal float wakeAt;
			internal int frame;

			internal bool Due () => body.Current switch {
				WaitForSeconds => time >= wakeAt,
				AsyncOperation operation => operation.isDone,
				_ => Host.frame > frame
			};
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();
		static bool building;
		static int frame;
		internal static float time;
		internal static int loadedLevel = -1, pending = -1;
		internal static AsyncOperation loading;

		public static void Register (string name, Action build) => scenes.Add ((name, build));
		internal static int IndexOf (string name) => scenes.FindIndex (s => s.name == name);

		/// <summary>
		/// Destroys every object and forgets the scenes, the timers and the saved prefs.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject g in objects.ToList ())
				Destroy (g);
			invokes.Clear ();
			routines.Clear ();
			scenes.Clear ();
			contacts.Clear ();
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1;
			time = 0;
			loadedLevel = pending = -1;
			loading = null;
		}

		public static void Run (float seconds) => Step ((int)MathF.Ceiling (seconds / frameLength));

		public static void Step (int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Frame ();
		}

		static void Frame ()
		{
			frame++;
			Time.deltaTime = frameLength * Time.timeScale;
			for (List<MonoBehaviour> waiting; (waiting = Running (false)).Count > 0;)
				foreach (MonoBehaviour b in waiting.Where (Runs)) {
					b.started = true;
					Send (b, "Start");
				}
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour b in Running (true).Where (Runs))
					Send (b, "FixedUpdate");
				Physics ();
			}
			foreach (MonoBehaviour b in Running (true).Where (Runs))
				Send (b, "Update");
			time += Time.deltaTime;
			foreach (Call call in invokes.Where (c => c.due <= time).OrderBy (c => c.due).ToList ()) {
				invokes.Remove (call);
				if (call.owner)
					Send (call.owner, call.method);
			}
			foreach (Routine routine in routines.Where (r => r.Due ()).ToList ()) {
				routines.Remove (routine);
				if (routine.owner)
					Resume (routine);
			}
			// An allowed activation at 0.9 takes one more frame.
			if (loading != null) {
				if (loading.isDone)
					pending = loading.scene;
				else if (loading.progress >= 0.9f && loading.allowSceneActivation)
					loading.isDone = true;
				else
					loading.progress = MathF.Min (0.9f, loading.progress + 0.3f);
			}
			if (pending >= 0)
				Load ();
		}

		/// <summary>
		/// Every object not kept by DontDestroyOnLoad goes, then the scene is built; its objects
		/// wake once the builder has set their fields.
		/// </summary>
		static void Load ()
		{
			int index = pending;
			pending = -1;
			loading = null;
			foreach (GameObject g in objects.ToList ())
				if (g && !g.transform.parent && !g.kept)
					Destroy (g);
			loadedLevel = index;
			building = true;
			scenes [index].build ();
			building = false;
			foreach (GameObject g in objects.ToList ())
				Wake (g);
		}

		static bool Runs (MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Running (bool started) => objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (b => b.started == started && Runs (b)).ToList ();

		internal static IEnumerable<GameObject> Live () => objects.Where (g => g.activeInHierarchy).ToList ();

		internal static void Wake (GameObject g)
		{
			if (!g.activeInHierarchy)
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				Awake (b);
			foreach (Transform child in g.transform.children.ToList ())
				Wake (child.gameObject);
		}

		internal static void Awake (MonoBehaviour b)
		{
			if (building || b.awoken || !b)
				return;
			b.awoken = true;
			Send (b, "Awake");
		}

		internal static void Resume (Routine routine)
		{
			if (!routine.body.MoveNext ())
				return;
			routine.frame = frame;
			if (routine.body.Current is WaitForSeconds wait)
				routine.wakeAt = time + wait.seconds;
			routines.Add (routine);
		}

		/// <summary>
		/// Calls a message by name, private ones too, where the script has it.
		/// </summary>
		static void Send (Component target, string message, params object[] args)
		{
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, message), out MethodInfo method))
				methods [(type, message)] = method = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void SendAll (GameObject g, string message, object arg)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				if (b)
					Send (b, message, arg);
		}

		/// <summary>
		/// Box colliders overlap by their sizes around their objects' positions, rotation ignored.
		/// With a trigger, both sides get OnTriggerEnter on the first step and OnTriggerStay after;
		/// without one, OnCollisionEnter once.
		/// </summary>
		static void Physics ()
		{
			List<BoxCollider> colliders = Live ().SelectMany (g => g.components).OfType<BoxCollider> ().ToList ();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					BoxCollider a = colliders [i], b = colliders [j];
					if (!a || !b || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !Overlap (a, b))
						continue;
					bool stay = contacts.Contains ((a, b));
					touching.Add ((a, b));
					if (a.isTrigger || b.isTrigger) {
						string message = stay ? "OnTriggerStay" : "OnTriggerEnter";
						SendAll (a.gameObject, message, b);
						SendAll (b.gameObject, message, a);
					} else if (!stay) {
						SendAll (a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						SendAll (b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			contacts = touching;
		}

		static bool Overlap (BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return Mathf.Abs (d.x) * 2 < a.size.x + b.size.x && Mathf.Abs (d.y) * 2 < a.size.y + b.size.y && Mathf.Abs (d.z) * 2 < a.size.z + b.size.z;
		}

		internal static void Destroy (Object o)
		{
			if (!o)
				return;
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToList ())
					Destroy (child.gameObject);
				foreach (Component c in g.components.ToList ())
					Destroy (c);
				g.transform.parent?.children.Remove (g.transform);
				objects.Remove (g);
			} else if (o is Component c) {
				if (c is MonoBehaviour b && b.awoken)
					Send (b, "OnDestroy");
				c.gameObject.components.Remove (c);
			}
			o.destroyed = true;
		}
	}
}
