// Stand-in for the Unity engine, which is not rebuilt: only the types and members the game's
// scripts use, and a small player loop (PlayerLoop) that the example host drives frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public record struct Rect(float x, float y, float width, float height);

	public enum HideFlags { None, HideInHierarchy }
	public enum ScaleMode { StretchToFill }
	public enum FontStyle { Normal }

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public HideFlags hideFlags;
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>
		/// Adds the object to the loaded scene; a RectTransform among the components takes the
		/// Transform's place.
		/// </summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (Type type in components.Where(t => t != typeof(RectTransform)))
			{
				AddComponent(type);
			}
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent here, while Unity sends them
		/// when an object is activated or deactivated.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			// Awake is sent at once even on an inactive object, whereas Unity delays Awake until
			// the object first becomes active.
			PlayerLoop.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain position with no link to the parent: moving a parent leaves its children in
		/// place here, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)GetType().GetMethod(methodName, PlayerLoop.flags).Invoke(this, PlayerLoop.flags, null, null, null));
		}
	}

	public class Texture
	{
		public string name;
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.GetValueOrDefault(name);
		}
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// The sound never ends by itself here; in Unity isPlaying turns false when the clip
			// finishes.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// An orthographic camera looking along +z; orthographicSize is half the view's height in
	/// world units.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		public static Camera main
		{
			// The camera's enabled flag and its object's active state are ignored here, while
			// Unity's Camera.main takes only an enabled camera.
			get { return PlayerLoop.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float width = rect.width * Screen.width;
			float height = rect.height * Screen.height;
			float pixelsPerUnit = height / (2f * orthographicSize);
			Vector3 offset = position - transform.position;
			return new Vector3(rect.x * Screen.width + width / 2f + offset.x * pixelsPerUnit,
				rect.y * Screen.height + height / 2f + offset.y * pixelsPerUnit, offset.z);
		}
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static int frameCount;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
	}

	/// <summary>
	/// Draws nothing: it records what a frame's OnGUI calls draw, for the host to show.
	/// </summary>
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
		{
			drawn.Add(image?.name + " " + position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("\"" + text + "\" " + position + " font " + style.fontSize);
			// Always false in this stub, so no OnGUI button can be pressed; Unity returns true in
			// the frame the button is clicked.
			return false;
		}
	}

	/// <summary>
	/// Typed values, written by Save to a file in the working folder and read from it on first use.
	/// </summary>
	public static class PlayerPrefs
	{
		const string path = "playerprefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string[] line in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')) : new string[0][])
					{
						prefs[line[1]] = line[0] == "Int32" ? int.Parse(line[2], CultureInfo.InvariantCulture)
							: line[0] == "Single" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
					}
				}
				return prefs;
			}
		}

		static T Get<T>(string key, T defaultValue)
		{
			return Prefs.TryGetValue(key, out object value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetFloat(string key, float value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static void DeleteAll()
		{
			prefs = new Dictionary<string, object>();
		}

		public static void Save()
		{
			File.WriteAllLines(path, Prefs.Select(p => p.Value.GetType().Name + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>
	/// The host's side of the engine: the loaded scene's objects, one frame at a time, and unloading.
	/// Each frame: Start for behaviours not yet started, then Update, coroutines, LateUpdate and
	/// OnGUI, each for enabled behaviours on objects active in the hierarchy.
	/// </summary>
	public static class PlayerLoop
	{
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(IEnumerator routine, int frame, float time)> coroutines = new List<(IEnumerator, int, float)>();

		public static IEnumerable<GameObject> sceneObjects { get { return objects.Where(o => o.hideFlags == HideFlags.None); } }

		internal static void Send(Component component, string message)
		{
			component.GetType().GetMethod(message, flags)?.Invoke(component, flags, null, null, null);
		}

		// Runs the routine up to its first yield; it then waits a frame, or its WaitForSeconds.
		internal static void StartCoroutine(IEnumerator routine)
		{
			if (routine != null && routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add((routine, Time.frameCount, Time.time + (wait == null ? 0f : wait.seconds)));
			}
		}

		public static void Frame()
		{
			Time.frameCount++;
			// Every frame lasts exactly 1/60 s of unscaled time here, unlike Unity's measured
			// frame times.
			Time.unscaledDeltaTime = 1f / 60f;
			Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear();
			Send("Start");
			Send("Update");
			foreach (var waiting in coroutines.ToArray())
			{
				if (waiting.frame < Time.frameCount && waiting.time <= Time.time)
				{
					coroutines.Remove(waiting);
					StartCoroutine(waiting.routine);
				}
			}
			Send("LateUpdate");
			Send("OnGUI");
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		// Start goes to the behaviours not yet started, every other message to those started.
		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.started == (message != "Start"))
				{
					behaviour.started = true;
					Send(behaviour, message);
				}
			}
		}

		/// <summary>
		/// Destroys every object of the loaded scene, with OnDestroy, and stops their coroutines.
		/// </summary>
		public static void UnloadScene()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Send(behaviour, "OnDestroy");
			}
			objects.Clear();
			coroutines.Clear();
		}
	}
}
