// Stand-in for the Unity engine: the members the scripts call, and a frame loop for the driver
// that plays the engine's part. No physics: the driver sends the collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
#pragma warning disable CS0660, CS0661

namespace UnityEngine {

	public static class Engine {

		public static List<GameObject> objects = new ();

		// Starts and updates active objects' scripts, and resumes their due coroutines.
		public static void Frame () {
			// The clock advances by a fixed 0.02 seconds each frame, so 50 frames make one second,
			// whereas Unity's deltaTime varies from frame to frame.
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ()) {
				if (objects.Contains (script.gameObject) == true && script.gameObject.activeSelf == true) {
					if (script.started == false) {
						script.started = true;
						Call (script, "Start");
					}
					Call (script, "Update");
					foreach (var w in script.waits.FindAll (w => w.wake <= Time.time)) {
						script.waits.Remove (w);
						script.StartCoroutine (w.routine);
					}
				}
			}
		}

		// Calls a private message by name, as SendMessage does.
		public static void Call (Component target, string method, params object[] args) {
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
		}
	}

	public class Object {
		/// <summary>
		/// Only components can be kept here, since a GameObject argument fails the cast, whereas
		/// Unity also accepts a GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((Component) target).gameObject.kept = true; }
	}

	public class GameObject : Object {
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			Engine.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public void SetActive (bool value) { activeSelf = value; }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal List<(IEnumerator routine, float wake)> waits = new ();

		// Runs up to the next yield; Engine.Frame resumes it after the wait.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext () == true) {
				// Every yield must give a WaitForSeconds: a yield of null fails this cast, whereas
				// in Unity it waits one frame.
				waits.Add ((routine, Time.time + ((WaitForSeconds) routine.Current).seconds));
			}
		}
	}

	/// <summary>
	/// The three directions are separate fields, so setting one leaves the others unchanged,
	/// whereas in Unity all three follow the rotation.
	/// </summary>
	public class Transform : Component { public Vector3 position, forward = new Vector3 (0, 0, 1), up = new Vector3 (0, 1, 0), right = new Vector3 (1, 0, 0); }

	public class Collider : Component { }

	public class Rigidbody : Component { public Vector3 velocity; }

	public class Renderer : Component { public Material material = new (); }

	public class Material {
		public Dictionary<string, Color> colors = new ();
		public void SetColor (string name, Color value) { colors[name] = value; }
	}

	public class AudioClip { }

	public class AudioSource : Component {
		float end;
		public bool isPlaying { get { return Time.time < end; } }
		/// <summary>
		/// Sound counts as playing for a fixed half second, whatever the clip, whereas in Unity the
		/// clip's length decides.
		/// </summary>
		public void Play () { end = Time.time + 0.5f; }
	}

	public class Collision { public GameObject gameObject; }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 v) { return new Vector3 (-v.x, -v.y, -v.z); }
		// Approximate, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) { return Math.Abs (a.x - b.x) + Math.Abs (a.y - b.y) + Math.Abs (a.z - b.z) < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit { public Collider collider; }

	public static class Physics {
		// Colliders are level floors at their object's height; the nearest is hit.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			foreach (Collider floor in Engine.objects.SelectMany (o => o.components.OfType<Collider> ())) {
				float distance = (floor.transform.position.y - ray.origin.y) / ray.direction.y;
				if (distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hitInfo.collider = floor;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public struct Color {
		public float r, g, b;
		public static Color red = new Color { r = 1 };
		public static Color operator * (Color c, float f) { return new Color { r = c.r * f, g = c.g * f, b = c.b * f }; }
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
		public static float LinearToGammaSpace (float value) { return (float) Math.Pow (value, 1 / 2.2); }
	}

	public static class Time { public static float time, deltaTime = 0.02f; }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new ();
		public static void SetString (string key, string value) { values[key] = value; }
		public static string GetString (string key) { return (string) values.GetValueOrDefault (key, ""); }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static int GetInt (string key, int defaultValue) { return (int) values.GetValueOrDefault (key, defaultValue); }
	}

	public static class Application {
		public static bool hasQuit;
		public static void Quit () { hasQuit = true; }
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// Builds the loaded scene, told its build index (as text) or name.
		public static Action<string> sceneLoaded;

		public static void LoadScene (int sceneBuildIndex) { LoadScene (sceneBuildIndex.ToString ()); }

		public static void LoadScene (string sceneName) {
			Engine.objects.RemoveAll (o => o.kept == false);
			sceneLoaded (sceneName);
		}
	}
}
