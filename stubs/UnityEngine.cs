// Stand-in for the part of UnityEngine that the game calls: objects, components, transforms and the small
// components the scenes hold. Engine.cs runs them frame by frame; nothing is rendered or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>
		/// The game destroys only whole GameObjects.
		/// </summary>
		public static void Destroy(Object obj) { Engine.Destroy((GameObject)obj); }

		public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy)
				Engine.Activate(this, value);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		/// <summary>
		/// Unity's GetComponentInChildren skips inactive objects unless told otherwise; this one
		/// searches the object and every descendant, active or not.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (found != null)
					break;
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Engine.Attach(this, component);
			return component;
		}

		/// <summary>
		/// Names are compared whole here, while Unity reads a '/' in the name as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(go => go.name == name); }

		/// <summary>
		/// A tag that is not defined just finds nothing here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(go => go.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(go => go.tag == tag).ToArray(); }

		public void SendMessage(string methodName)
		{
			MonoBehaviour[] receivers = components.OfType<MonoBehaviour>().Where(b => Engine.Find(b, methodName) != null).ToArray();
			if (receivers.Length == 0)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			foreach (MonoBehaviour behaviour in receivers)
				Engine.Call(behaviour, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting parent here keeps the local position and rotation, so the world pose changes;
		/// Unity keeps the world pose instead.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Parent scale plays no part here, while Unity's world position also scales
			// localPosition by the parents' scales.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour && awoken && gameObject.activeInHierarchy)
					Engine.Call((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Engine.Routine> routines = new List<Engine.Routine>();
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.Start(this, routine, null); }

		public void StartCoroutine(string methodName) { Engine.Start(this, (IEnumerator)Engine.Call(this, methodName), methodName); }

		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Routine routine in routines.Where(r => r.name == methodName).ToArray())
				Engine.Stop(routine);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get { return Engine.Active().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		/// <summary>
		/// Perspective projection in pixels, y up from the bottom; z is the depth in front of the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3(Screen.width / 2f + local.x / local.z * focal, Screen.height / 2f + local.y / local.z * focal, local.z);
		}
	}

	public class Collider : Behaviour
	{
		/// <summary>
		/// Unity's Collider has no radius; SphereCollider and CapsuleCollider do.
		/// </summary>
		public float radius = 0.5f;
	}

	public class Renderer : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	/// <summary>
	/// There is no sound device: Play does nothing.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();

		/// <summary>
		/// Any name reads as 0 and any name can be set here; Unity warns about a parameter its
		/// controller lacks.
		/// </summary>
		public int GetInteger(string name) { int value; return integers.TryGetValue(name, out value) ? value : 0; }

		public void SetInteger(string name, int value) { integers[name] = value; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public struct RaycastHit
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public struct GUIBox
	{
		public Rect rect;
		public string text;
	}

	public static class GUI
	{
		/// <summary>
		/// What OnGUI drew this frame, for the host's screen.
		/// </summary>
		public static List<GUIBox> boxes = new List<GUIBox>();

		public static void Box(Rect position, string text) { boxes.Add(new GUIBox { rect = position, text = text }); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public static class Screen
	{
		/// <summary>
		/// Writable fixed sizes here; in Unity these are read-only and report the real screen.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		/// <summary>
		/// A fixed step unless changed; Unity measures each frame's time and scales it by
		/// timeScale.
		/// </summary>
		public static float deltaTime = 1f / 60f;
		public static float time;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input
	{
		/// <summary>
		/// The keys held down, set by the host.
		/// </summary>
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// Loads at the end of the frame, as Unity does.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		/// <summary>
		/// Only prints the address; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}
}
