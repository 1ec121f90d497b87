// A plain stand-in for the Unity engine's API: only the members that the game's scripts call,
// plus Engine, which runs one frame of the player loop and empties the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool startCalled;
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Canvas : Behaviour {
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		public string state;
		/// <summary>
		/// Play only records the state name here, with no transition or timing, unlike Unity's
		/// Animator.
		/// </summary>
		public void Play(string stateName) { state = stateName; }
	}

	public class GameObject {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		/// <summary>
		/// Finds objects whether or not they are active, since nothing here has an active state;
		/// Unity's GameObject.Find returns only active objects.
		/// </summary>
		public static GameObject Find(string name) { return scene.Find(o => o.name == name); }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public static class Input {
		internal static HashSet<string> keysDown = new HashSet<string>();
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
	}

	public static class Time {
		/// <summary>
		/// This is fixed at 1/60 and writable, unlike Unity, where deltaTime is read-only and
		/// measures the last frame.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public static class Mathf {
		public static float Floor(float f) { return (float)System.Math.Floor(f); }
	}

	public static class Random {
		static System.Random source = new System.Random();
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public static class Engine {
		// Runs one frame: the keys that went down in it, Start once on new scripts, then Update on all.
		public static void RunFrame(params string[] keys) {
			Input.keysDown = new HashSet<string>(keys);
			List<MonoBehaviour> scripts = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.startCalled)) {
				script.startCalled = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in scripts) {
				Call(script, "Update");
			}
		}

		public static void ClearScene() { GameObject.scene.Clear(); }

		static void Call(MonoBehaviour script, string method) {
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}
