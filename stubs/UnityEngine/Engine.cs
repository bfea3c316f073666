// Stand-in for Unity's engine: the scene list, the frame loop, trigger contacts and messages. The host
// (the player) gives the scenes, sets the input and runs the frames through this class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Action[] scenes = new Action[0];
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static int pendingLevel = -1;
		public static bool quit;

		public static float mouseX, mouseY;
		public static bool click, mouseHeld;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();

		public static List<string> lastFrame = new List<string>();
		static List<string> drawing = new List<string>();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// A new game: nothing in the scene, no input, the same random numbers as any other run.
		public static void Reset() {
			objects.Clear(); behaviours.Clear(); kept.Clear(); touching.Clear();
			axes.Clear(); buttons.Clear(); buttonsDown.Clear(); lastFrame.Clear();
			pendingLevel = -1; quit = false; click = mouseHeld = false;
			Random.generator = new System.Random(1);
		}

		public static void Load(int level) {
			foreach(GameObject o in objects.ToArray()) {
				if(!IsKept(o)) o.Unlist();
			}
			touching.Clear();
			pendingLevel = -1;
			Application.loadedLevel = level;
			Console.WriteLine("load " + level);
			scenes[level]();
		}

		static bool IsKept(GameObject o) {
			for(Transform t = o.transform; t != null; t = t.parent) {
				if(kept.Contains(t.gameObject)) return true;
			}
			return false;
		}

		// Keeps an object out of the scene: a prefab, for Instantiate.
		public static void MakePrefab(GameObject prefab) {
			prefab.Unlist();
		}

		// One frame, in Unity's order; new behaviours all get Awake before any of them gets Start.
		public static void Frame() {
			if(pendingLevel >= 0) Load(pendingLevel);
			Triggers();
			MonoBehaviour[] starting = behaviours.Where(b => !b.started).ToArray();
			foreach(MonoBehaviour b in starting) Send(b, "Awake");
			foreach(MonoBehaviour b in starting) {
				b.started = true;
				Send(b, "Start");
			}
			foreach(MonoBehaviour b in behaviours.ToArray()) Send(b, "Update");
			// As in Unity, a click is an event of its own for OnGUI, before the pass that draws the frame.
			if(click) GUIPass();
			click = false;
			GUIPass();
			lastFrame = drawing;
			buttonsDown.Clear();
		}

		static void GUIPass() {
			drawing = new List<string>();
			foreach(MonoBehaviour b in behaviours.ToArray()) Send(b, "OnGUI");
		}

		internal static void Drawn(string kind, Rect r, string label) {
			drawing.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##},{2:0.##},{3:0.##},{4:0.##} {5}",
				kind, r.x, r.y, r.width, r.height, string.IsNullOrEmpty(label) ? "-" : label));
		}

		// Pairs of overlapping colliders, one of them a trigger, between objects whose scripts have started.
		static void Triggers() {
			List<Collider> colliders = new List<Collider>();
			foreach(GameObject o in objects) {
				if(o.components.All(c => !(c is MonoBehaviour b) || b.started)) {
					colliders.AddRange(o.components.OfType<Collider>());
				}
			}
			List<(Collider, Collider)> now = new List<(Collider, Collider)>();
			for(int i = 0; i < colliders.Count; i++) {
				for(int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Unity sends trigger messages only when one of the two objects has a
					// Rigidbody; this stub needs none.
					if((a.isTrigger || b.isTrigger) && Overlap(a.transform, b.transform)) now.Add((a, b));
				}
			}
			foreach((Collider a, Collider b) in now) {
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				SendAll(a.gameObject, message, b);
				SendAll(b.gameObject, message, a);
			}
			foreach((Collider a, Collider b) in touching) {
				if(!now.Contains((a, b)) && a.gameObject.live && b.gameObject.live) {
					SendAll(a.gameObject, "OnTriggerExit", b);
					SendAll(b.gameObject, "OnTriggerExit", a);
				}
			}
			touching = now;
		}

		/// <summary>
		/// Unity uses the collider's own shape. Here each object counts as an unrotated box the
		/// size of its localScale, centred on its position, with any parent's scale left out.
		/// </summary>
		static bool Overlap(Transform a, Transform b) {
			Vector3 d = a.position - b.position;
			Vector3 s = a.localScale + b.localScale;
			return Math.Abs(d.x) * 2 < Math.Abs(s.x) && Math.Abs(d.y) * 2 < Math.Abs(s.y) && Math.Abs(d.z) * 2 < Math.Abs(s.z);
		}

		static void SendAll(GameObject o, string message, Collider other) {
			foreach(Component c in o.components.ToArray()) {
				if(c is MonoBehaviour b) Send(b, message, other);
			}
		}

		// Messages are found by name, private ones too; an exception is printed and the frame goes on.
		static void Send(MonoBehaviour b, string message, params object[] args) {
			if(!b.gameObject.live) return;
			(Type, string) key = (b.GetType(), message);
			if(!messages.TryGetValue(key, out MethodInfo method)) {
				method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					args.Length == 0 ? Type.EmptyTypes : new[] { typeof(Collider) }, null);
				messages[key] = method;
			}
			if(method == null) return;
			try {
				method.Invoke(b, args);
			}
			catch(TargetInvocationException e) {
				Exception inner = e.InnerException;
				Console.WriteLine("error in " + b.GetType().Name + "." + message + ": " + inner.GetType().Name + ": " + inner.Message);
			}
		}
	}
}
