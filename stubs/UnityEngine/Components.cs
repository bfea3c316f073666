// Stand-in for Unity's engine: the built-in components and assets the game's scripts use. Nothing is
// rendered or heard: what would reach the person is printed, a line each.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main {
			get {
				// Unity gives the first enabled camera tagged MainCamera, but this stub takes the
				// first object with that tag and returns null if that object has no Camera, even
				// when a later tagged object has one.
				GameObject tagged = Engine.objects.Find(o => o.tag == "MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		public static Camera mainCamera { get { return main; } }

		// A perspective camera with a vertical field of view of 60 degrees, on a screen of Screen's size.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float scale = Screen.height / 2f / (float)Math.Tan(Math.PI / 6);
			return new Vector3(Screen.width / 2f + local.x / local.z * scale, Screen.height / 2f + local.y / local.z * scale, local.z);
		}
	}

	public class Shader : Object {
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name) {
			// Any name yields a shader here, cached so that one name always gives the same shader,
			// whereas Unity returns null for a shader it cannot find.
			if(!shaders.TryGetValue(name, out Shader shader)) {
				shader = new Shader { name = name };
				shaders[name] = shader;
			}
			return shader;
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Shader shader = Shader.Find("Diffuse");

		public Material(string name) {
			this.name = name;
		}

		internal Material(Material source) {
			name = source.name;
			color = source.color;
			shader = source.shader;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		bool[] instanced = new bool[0];

		// Reading a renderer's material gives it an instance of its own, as Unity does.
		public Material material {
			get { return Instance(0); }
			set {
				if(sharedMaterials.Length == 0) sharedMaterials = new Material[1];
				sharedMaterials[0] = value;
				instanced = new bool[sharedMaterials.Length];
			}
		}

		public Material[] materials {
			get {
				for(int i = 0; i < sharedMaterials.Length; i++) Instance(i);
				return (Material[])sharedMaterials.Clone();
			}
		}

		Material Instance(int i) {
			if(instanced.Length != sharedMaterials.Length) instanced = new bool[sharedMaterials.Length];
			if(!instanced[i]) {
				sharedMaterials[i] = new Material(sharedMaterials[i]) { name = sharedMaterials[i].name + " (Instance)" };
				instanced[i] = true;
			}
			return sharedMaterials[i];
		}

		internal override Component Clone() {
			Renderer copy = (Renderer)base.Clone();
			copy.sharedMaterials = (Material[])sharedMaterials.Clone();
			copy.instanced = new bool[0];
			return copy;
		}
	}

	public class MeshRenderer : Renderer { }

	// A collider is the box of its object's localScale around its position.
	public class Collider : Component {
		public bool isTrigger;
	}

	public class MeshCollider : Collider { }

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;

		// No physics runs here: a force has no effect.
		public void AddForce(Vector3 force) { }
	}

	public class ParticleSystem : Component {
		public bool enableEmission;
	}

	public class AudioSource : Behaviour {
		public void Play() {
			Console.WriteLine("play " + gameObject.name);
		}
	}

	public class GUITexture : Behaviour {
		public Color color;
		public Rect pixelInset;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class MovieTexture : Texture {
		public bool loop;
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public class Font : Object { }

	[Serializable]
	public class GUIStyle { }

	public enum ScaleMode { StretchToFill }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open " + url);
		}

		public static void Quit() {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}
}
