// Stand-in for the Unity engine: only the members the scripts in src/ call, with a small scene
// and frame loop (Host) in place of the engine's player. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Makes an active copy of a GameObject with copies of its components, then wakes them.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and the copy is always active and has no
			// children, while Unity takes any Object, keeps the original's active state and copies
			// the whole hierarchy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					copy.Attach(c.Clone());
				}
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Only a GameObject is destroyed here, at once and without its children, while Unity
			// also removes single components, waits until the frame ends and destroys children
			// too.
			GameObject go = obj as GameObject;
			if (go == null || go.destroyed)
			{
				return;
			}
			go.destroyed = true;
			Host.scene.Remove(go);
			foreach (Component c in go.components)
			{
				Host.Call(c, "OnDestroy");
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.scene.Add(this);
		}

		/// <summary>
		/// True when this object and all its parents are active.
		/// </summary>
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Host.WakeAll(this);
		}

		public void SetActiveRecursively(bool value)
		{
			activeSelf = value;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(value);
			}
			Host.WakeAll(this);
		}

		/// <summary>
		/// As in the engine, Awake runs at once on an active object, else when it is first activated.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		public Component AddComponent(string className)
		{
			return Attach((Component)Activator.CreateInstance(Type.GetType("UnityEngine." + className)));
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Host.WakeAll(this);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		/// <summary>
		/// A message that no component takes is dropped silently here, while Unity's default logs
		/// an error.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				Host.Call(c, methodName);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.scene.FindAll(go => go.tag == tag && go.active).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake;
		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awake = false;
			copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			// The call still runs if the object has been destroyed meanwhile, while Unity drops a
			// destroyed behaviour's Invokes.
			Host.invokes.Add(new KeyValuePair<float, Action>(Time.time + time, () => Host.Call(this, methodName)));
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			// Only the parents' positions are added; their rotation and scale are ignored, unlike
			// Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * Mathf.Deg2Rad;
				float y = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force;

		/// <summary>
		/// The forces are only summed here and never move the body, unlike Unity's physics step.
		/// </summary>
		public void AddForce(Vector3 f)
		{
			force = force + f;
		}
	}

	public class Camera : Behaviour
	{
		public float fov = 60f;

		public static Camera mainCamera
		{
			// With no active object tagged MainCamera this throws, while Unity's Camera.main gives
			// null.
			get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); }
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public enum AudioRolloffMode
	{
		Linear
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// playOnAwake is never read, so nothing starts on Awake as it does in Unity; loop is
		/// ignored too, so isPlaying ends after one clip length.
		/// </summary>
		public bool playOnAwake = true;
		public float volume = 1f;
		public AudioRolloffMode rolloffMode;
		private float endTime = float.MinValue;

		/// <summary>
		/// True from Play until the clip's length has passed or Stop is called.
		/// </summary>
		public bool isPlaying
		{
			get { return Time.time < endTime; }
		}

		public void Play()
		{
			endTime = Time.time + clip.length;
		}

		public void Stop()
		{
			endTime = float.MinValue;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion q;
			q.eulerAngles = new Vector3(x, y, z);
			return q;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f, 1f); }
		}

		public static bool operator ==(Color lhs, Color rhs)
		{
			return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
		}

		public static bool operator !=(Color lhs, Color rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object other)
		{
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode()
		{
			return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keysDown.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		/// <summary>
		/// The int form leaves out max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Clamp01(float value)
		{
			return Math.Max(0f, Math.Min(1f, value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Saved settings, kept in memory.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) ? (float)value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		/// <summary>
		/// Values stay in memory for this run only and Save does nothing, while Unity keeps them
		/// between runs.
		/// </summary>
		public static void Save()
		{
		}
	}

	/// <summary>
	/// Not Unity's API: the host's part that the example and the tests drive, the scene and its
	/// frames.
	/// </summary>
	public static class Host
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		private static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();

		/// <summary>
		/// Runs one frame: Start before a component's first Update, Update on enabled components of
		/// active objects, then the Invokes that have come due.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			keysDown = keysNext;
			keysNext = new HashSet<KeyCode>();
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
			{
				if (go.active)
				{
					running.AddRange(Array.FindAll(go.GetComponents<MonoBehaviour>(), b => b.enabled));
				}
			}
			foreach (MonoBehaviour b in running)
			{
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in running)
			{
				if (b.gameObject.active && b.enabled)
				{
					Call(b, "Update");
				}
			}
			List<KeyValuePair<float, Action>> due = invokes.FindAll(i => i.Key <= Time.time);
			invokes.RemoveAll(i => i.Key <= Time.time);
			foreach (KeyValuePair<float, Action> invoke in due)
			{
				invoke.Value();
			}
			keysDown.Clear();
		}

		/// <summary>
		/// The key counts as pressed during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keysNext.Add(key);
		}

		/// <summary>
		/// Empties the scene and its pending Invokes, as loading another scene does.
		/// </summary>
		public static void Reset()
		{
			scene.Clear();
			invokes.Clear();
			keysNext.Clear();
		}

		internal static void WakeAll(GameObject go)
		{
			if (!go.active)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awake)
				{
					c.awake = true;
					Call(c, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				WakeAll(child.gameObject);
			}
		}

		/// <summary>
		/// Calls a method without arguments by name, private ones too, as the engine does.
		/// </summary>
		internal static void Call(object target, string methodName)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					m.Invoke(target, null);
					return;
				}
			}
		}
	}
}
