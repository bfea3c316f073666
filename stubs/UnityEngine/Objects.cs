// Stand-in for Unity's engine: objects, components and transforms, as the game's scripts use them.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		// A live copy of a game object with its components and children.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// This stub can copy only a GameObject, and the copy keeps the original's name; Unity
			// also clones components and appends " (Clone)" to the name.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			Engine.kept.Add((GameObject)target);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool live = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) {
				if(c is T found) return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component {
			foreach(Component c in components) {
				if(c is T t) found.Add(t);
			}
			foreach(Transform child in transform.children) child.gameObject.Collect(found);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}

		void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if(live && c is MonoBehaviour b) Engine.behaviours.Add(b);
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach(Component c in components) {
				if(!(c is Transform)) copy.Attach(c.Clone());
			}
			foreach(Transform child in transform.children.ToArray()) child.gameObject.Copy(copy.transform);
			return copy;
		}

		// Takes this object and its children out of the scene, as a prefab.
		internal void Unlist() {
			live = false;
			Engine.objects.Remove(this);
			foreach(Component c in components) {
				if(c is MonoBehaviour b) Engine.behaviours.Remove(b);
			}
			foreach(Transform child in transform.children) child.gameObject.Unlist();
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal override Component Clone() {
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			// Changing the parent keeps the local values here, so the world position moves;
			// Unity's parent setter keeps the world position instead.
			set {
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			// The parent's scale is ignored here, unlike Unity, where a parent's scale also
			// stretches a child's world position.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		public void LookAt(Vector3 point) {
			Vector3 direction = point - position;
			if(direction.magnitude > 0) rotation = Quaternion.LookRotation(direction);
		}

		public void Rotate(Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
	}
}
