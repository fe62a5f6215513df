// Stand-in for the Unity engine (not here): the objects, components and hierarchy that src/ and example/ use.
// Positions are world positions: children don't follow their parent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		public static implicit operator bool(Object o) => o != null;
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Host.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = AddComponent<Transform>();
			foreach (Type t in components) Add((Component)Activator.CreateInstance(t));
			Host.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		Component Add(Component c) { c.gameObject = this; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) { activeSelf = value; }
		public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t; t = t.parent) if (t.GetComponent<T>() is T c) return c;
			return default(T);
		}
		public Component[] GetComponentsInChildren(Type type) => gameObject.components.Where(type.IsInstanceOfType)
			.Concat(transform.children.SelectMany(c => c.GetComponentsInChildren(type))).ToArray();
	}

	public class Transform : Component {
		public Vector3 position, localScale = Vector3.one, forward = Vector3.forward;
		public Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion localRotation { set { forward = value * Vector3.forward; } }
		public void LookAt(Vector3 worldPosition) { forward = (worldPosition - position).normalized; }
		public void SetParent(Transform p) { parent = p; p.children.Add(this); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public static void print(object message) { Console.WriteLine(message); }
		public void StartCoroutine(IEnumerator routine) { Host.Resume(routine); }
	}

	public class Renderer : Component { public bool enabled = true; public Material sharedMaterial; }
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer {
		readonly Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) => positions[index];
	}
	public class Canvas : Behaviour { }
	public class Camera : Behaviour {
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}
	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; }
	// No motion is simulated: the body keeps its settings and velocity (mass 1).
	public class Rigidbody : Component {
		public bool useGravity = true, freezeRotation;
		public Vector3 velocity;
		public void AddForce(Vector3 force) { velocity = velocity + force; }
	}
	public class Collision { }
	public class AudioClip : Object { public float length; }
	// Plays for clip.length seconds of the clock.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		float end = -1;
		public bool isPlaying => Time.timeSinceLevelLoad < end;
		public void Play() { if (clip) end = Time.timeSinceLevelLoad + clip.length; }
	}
	public class Material : Object { public Material(string name) { this.name = name; } }
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
	public class HideInInspector : Attribute { }
	public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public enum KeyCode { F }
}
