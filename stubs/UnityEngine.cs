// Plain stand-in for the Unity engine, written for this project: it keeps the scene in memory,
// calls the behaviours' messages by reflection as the engine does, keeps PlayerPrefs in a text
// file, and draws nothing and plays no sound. Only the members that the project calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>Runs the behaviours' OnDestroy; a destroyed object leaves the scene.</summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				foreach (var component in gameObject.components.ToArray())
					Destroy(component);
				GameObject.scene.Remove(gameObject);
			}
			else if (obj is Component component) {
				MonoBehaviour.Send(component, "OnDestroy");
				component.gameObject.components.Remove(component);
			}
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public int layer;
		public string tag;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			MonoBehaviour.Send(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return scene.Find(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		/// <summary>This object first, then its children depth first.</summary>
		public T GetComponentInChildren<T>() where T : class {
			var found = GetComponent<T>();
			foreach (var child in transform.children)
				found ??= child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;

		public void SetParent(Transform parent) {
			parent.children.Add(this);
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		bool started;

		public static void print(object message) {
			System.Console.WriteLine(message);
		}

		/// <summary>
		/// Stand-in only: one frame, as the engine runs it. Start once for each behaviour in the
		/// scene not yet started, then Update for each.
		/// </summary>
		public static void RunFrame() {
			var behaviours = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (var behaviour in behaviours)
				Send(behaviour, "Update");
		}

		internal static void Send(Component target, string message) {
			target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material {
		public Color color;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		public static Color red => new Color(1, 0, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class Camera : Behaviour {
		/// <summary>The layers it sees: all by default.</summary>
		public int cullingMask = -1;

		public static Camera main => GameObject.scene.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	/// <summary>
	/// Kept in a text file, key=value a line: the file that the variable PLAYERPREFS names, else
	/// PlayerPrefs.txt in the working directory. Read at first use, written on each change.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> prefs;

		static string FilePath => System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, int>();
					if (File.Exists(FilePath))
						foreach (var pair in File.ReadAllLines(FilePath).Select(l => l.Split('=')).Where(p => p.Length == 2))
							prefs[pair[0]] = int.Parse(pair[1]);
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return Prefs.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}

		static void Save() {
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>A blank placeholder: it has a name and no sound.</summary>
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>No sound device here: it prints one line with the clip's name and the position.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			System.Console.WriteLine("Sound " + clip.name + " at " + position);
		}
	}
}
