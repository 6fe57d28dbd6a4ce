// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members the
// scripts call, and the few a host (the example, the tests) needs to play the engine. There is no
// renderer and no physics step; the host creates the scene's objects, sets Screen and Time, and
// sends Start, Update and the events with SendMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object o) { return o != null; }

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			// Components of inactive objects are found here too; Unity's FindObjectsOfType leaves
			// out those of inactive objects.
			foreach (GameObject go in GameObject.scene)
				found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) { activeSelf = value; }
		bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public T GetComponentInChildren<T>() where T : Component
		{
			// Inactive children are searched too, unlike Unity, where GetComponentInChildren and
			// GetComponentsInChildren skip inactive objects unless asked to include them.
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>This object's components of type T first, then its children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		/// <summary>Calls the method of that name, public or not, on every MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			// Inactive objects still receive the message here; Unity sends no messages to inactive
			// objects.
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
				method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
				received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first object with that tag that is active, with all its parents; else null.</summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any tag string is accepted here, an undefined one giving null, unlike Unity, which
			// throws for a tag that is not defined.
			return scene.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Camera : Behaviour { }
	public class GUIText : Behaviour { public string text = ""; }
	public class GUITexture : Behaviour { public Color color; }
	public class Material : Object { }
	/// <summary>
	/// material is a plain field here; in Unity, reading Renderer.material gives the renderer its
	/// own copy, whose name gains " (Instance)".
	/// </summary>
	public class Renderer : Component { public bool enabled = true; public Material material; }
	public class Collider : Component { public bool enabled = true; public Bounds bounds; }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform FindChild(string name) { return children.Find(t => t.gameObject.name == name); }
	}

	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		/// <summary>Only VelocityChange exists here: the force is added to the velocity as it is.</summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + torque; }
		public void Sleep() { velocity = new Vector3(); angularVelocity = new Vector3(); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 0 ? this / m : new Vector2(); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public override string ToString() { return "(" + Text.Of(x) + ", " + Text.Of(y) + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 0 ? this / m : new Vector3(); } }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString() { return "(" + Text.Of(x) + ", " + Text.Of(y) + ", " + Text.Of(z) + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : index == 2 ? z : w; } }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns by euler.z about z, then euler.x about x, then euler.y about y, in degrees.</summary>
		public static Quaternion Euler(Vector3 euler)
		{
			Quaternion qx = About(euler.x, 1, 0, 0), qy = About(euler.y, 0, 1, 0), qz = About(euler.z, 0, 0, 1);
			return qy * qx * qz;
		}

		static Quaternion About(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			                      a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			                      a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	/// <summary>The device's screen; the host sets it.</summary>
	public static class Screen
	{
		public static int width, height;
		public static ScreenOrientation orientation;
	}

	/// <summary>The frame clock; the host sets deltaTime before each Update.</summary>
	public static class Time { public static float deltaTime; }

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		/// <summary>
		/// max is never returned here, unlike Unity's float Range, which can return it.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }

		/// <summary>A point drawn evenly from inside the circle of radius 1.</summary>
		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = generator.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(generator.NextDouble());
				return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
			}
		}
	}

	public static class Resources
	{
		/// <summary>Every object of the scene of that type, inactive ones too; no assets are loaded here.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> all = new List<Object>(GameObject.scene);
			foreach (GameObject go in GameObject.scene) all.AddRange(go.components);
			return all.FindAll(type.IsInstanceOfType).ToArray();
		}
	}

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out string value) ? value : ""; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>The current scene's objects go; there are no scene files, so the new one starts empty.</summary>
		public static void LoadLevel(string name)
		{
			GameObject.scene.Clear();
			loadedLevelName = name;
		}
	}

	static class Text
	{
		public static string Of(float f) { return f.ToString("F1", CultureInfo.InvariantCulture); }
	}
}
