// A plain stand-in for the Unity engine: only what src/ and example/ call, kept in memory for one run.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name;
		/// <summary>
		/// Any tag can be assigned in this stub, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}
		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () {
			foreach (var component in components)
				if (component is T found)
					return found;
			return default;
		}
		public void SendMessage (string methodName, object value = null) {
			foreach (var component in components.ToArray ()) {
				// A method that no component has is silently skipped here, while Unity's default
				// SendMessage logs an error when nothing receives it.
				var method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke (component, value == null ? null : new [] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {
		public static void print (object message) => Console.WriteLine (message);
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		List<Transform> children = new List<Transform> ();

		public void SetParent (Transform parent) => parent.children.Add (this);
		public Transform Find (string childName) => children.Find (child => child.gameObject.name == childName);
		public void Rotate (float x, float y, float z) => eulerAngles += new Vector3 (x, y, z);
		/// <summary>
		/// The axis argument is ignored in this stub and rotation is always about z, while Unity
		/// rotates around the given axis.
		/// </summary>
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			double radians = angle * Math.PI / 180;
			float cos = (float)Math.Cos (radians), sin = (float)Math.Sin (radians);
			Vector3 offset = position - point;
			position = point + new Vector3 (offset.x * cos - offset.y * sin, offset.x * sin + offset.y * cos, offset.z);
			eulerAngles.z += angle;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 forward = new Vector3 (0, 0, 1);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public Vector2 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y);
				return length == 0 ? new Vector2 () : new Vector2 (x / length, y / length);
			}
		}
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public override string ToString () => $"({x:F1}, {y:F1})";
	}

	public static class Time {
		/// <summary>
		/// deltaTime is fixed at one sixtieth of a second here, while Unity measures the real frame
		/// time.
		/// </summary>
		public static float deltaTime = 1f / 60;
	}
	public static class Application {
		public static int targetFrameRate;
	}
	public static class Input {
		public static bool mouseHeld;
		public static bool GetMouseButton (int button) => button == 0 && mouseHeld;
	}
	public static class PlayerPrefs {
		/// <summary>
		/// Saved values live only in memory for this run, while Unity's PlayerPrefs persist between
		/// runs.
		/// </summary>
		static Dictionary<string, object> saved = new Dictionary<string, object> ();
		public static int GetInt (string key) => saved.GetValueOrDefault (key) is int value ? value : 0;
		public static void SetInt (string key, int value) => saved [key] = value;
		public static string GetString (string key) => saved.GetValueOrDefault (key) as string ?? "";
		public static void SetString (string key, string value) => saved [key] = value;
	}
	public static class Random {
		static System.Random generator = new System.Random ();
		/// <summary>
		/// NextDouble is below 1, so max is never returned, while Unity's float Range includes max.
		/// </summary>
		public static float Range (float min, float max) => min + (float)generator.NextDouble () * (max - min);
	}
	public static class Mathf {
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
	}
	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;
		public void Play () {
			isPlaying = true;
			Console.WriteLine ("♪ " + clip.name);
		}
	}
	public class AudioClip {
		public string name;
	}
	public class Sprite {
		public string name;
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction ();
	public class UnityEvent {
		UnityAction calls;
		public void AddListener (UnityAction call) => calls += call;
		public void RemoveListener (UnityAction call) => calls -= call;
		public void Invoke () => calls?.Invoke ();
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
	public class Image : Behaviour {
		public Sprite sprite;
	}
	public class Button : Behaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem : MonoBehaviour {
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
		public EventSystem () { current = this; }
		public void SetSelectedGameObject (GameObject selected) => currentSelectedGameObject = selected;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}
	public static class SceneManager {
		// The host builds the named scene's objects, as the engine would from the scene file.
		public static Action<string> loader;
		static Scene active;
		/// <summary>
		/// The scene is built at once inside this call, while Unity's LoadScene completes on a
		/// later frame.
		/// </summary>
		public static void LoadScene (string name) {
			active.name = name;
			loader (name);
		}
		public static Scene GetActiveScene () => active;
	}
}

// Ads and Game Center are not rebuilt: the scripts import these namespaces and call nothing in them.
namespace UnityEngine.Advertisements {
	public static class Advertisement { }
}
namespace UnityEngine.SocialPlatforms.GameCenter {
	public class GameCenterPlatform { }
}
