// Stand-in for the Unity engine (UnityEngine), which can't be had here: the members the scripts
// call, and the host's part a scene needs. The host (example, tests) builds each scene's objects,
// wires their fields and sends the engine's messages (Awake, OnEnable, Start, Update, ...).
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

		/// <summary>Keeps the object (or the component's object) through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject) target).kept = true;
	}

	public class GameObject : Object
	{
		/// <summary>The loaded scene's objects, active or not.</summary>
		public static List<GameObject> sceneObjects = new List<GameObject>();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			sceneObjects.Add(this);
		}

		public static GameObject Find(string name) => sceneObjects.FirstOrDefault(o => o.activeSelf && o.name == name);

		public static GameObject FindWithTag(string tag) => sceneObjects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Activating an inactive object sends OnEnable to its components.</summary>
		public void SetActive(bool value)
		{
			// Deactivating sends nothing here, while Unity sends OnDisable to the object's enabled
			// scripts.
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling)
				Send("OnEnable", null);
		}

		/// <summary>Invokes the method on every component that has it; as in Unity, none is an error.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Unity logs an error for a message with no receiver and carries on, while this stub
			// throws instead.
			if (Send(methodName, value) == 0)
				throw new InvalidOperationException("SendMessage " + methodName + " has no receiver on " + name);
		}

		private int Send(string methodName, object value)
		{
			int received = 0;
			foreach (Component component in components.ToList())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method == null)
					continue;
				method.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
				received++;
			}
			return received;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the coroutine through to its end at once; a WaitForSeconds does not hold it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1.0f;
		public bool isPlaying;
		public List<AudioClip> playedClips = new List<AudioClip>();

		/// <summary>
		/// In Unity, isPlaying turns true while a one-shot clip plays; this stub only lists the
		/// clip and leaves isPlaying as it was.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => playedClips.Add(clip);

		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AnimationState
	{
		public float speed = 1.0f;
		public float time;
		public float length;
	}

	public class Animation : Behaviour
	{
		public string playing;
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// A clip name with no state gives a new state of length zero here, while Unity's indexer
		/// gives null.
		/// </summary>
		public AnimationState this[string clip] => states.TryGetValue(clip, out AnimationState state) ? state : states[clip] = new AnimationState();

		public void Play(string clip) => playing = clip;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1.0f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string property, Color color) => colors[property] = color;

		public Color GetColor(string property) => colors[property];
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static bool HasKey(string key) => store.ContainsKey(key);

		public static void DeleteAll() => store.Clear();

		public static int GetInt(string key) => store.TryGetValue(key, out object value) ? (int) value : 0;

		public static float GetFloat(string key) => store.TryGetValue(key, out object value) ? (float) value : 0.0f;

		public static string GetString(string key) => store.TryGetValue(key, out object value) ? (string) value : string.Empty;

		public static void SetInt(string key, int value) => store[key] = value;

		public static void SetFloat(string key, float value) => store[key] = value;

		public static void SetString(string key, string value) => store[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool quitRequested;

		/// <summary>The levels in the order they were first loaded, standing for the build's list.</summary>
		private static readonly List<string> levels = new List<string>();

		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
				levels.Add(name);
			LoadLevel(levels.IndexOf(name));
		}

		/// <summary>Drops every object that DontDestroyOnLoad did not keep; the host builds the new scene.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = levels[index];
			// Unity finishes LoadLevel at the end of the frame, while this stub drops the old
			// scene's objects at once.
			GameObject.sceneObjects.RemoveAll(o => !o.kept);
		}

		public static void Quit() => quitRequested = true;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1.0f;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float) Math.Floor(f);
	}

	public static class Random
	{
		private static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max) => generator.Next(min, max);

		public static int RandomRange(int min, int max) => Range(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
