// A plain stand-in for the Unity engine: the members that the scripts call and a small loop that
// runs them. What the engine would show or play is printed as one line.
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}
	public struct Vector3 {
		public float x, y;
		/// <summary>
		/// The z argument is dropped and no z is kept, unlike Unity's Vector3, which stores all
		/// three.
		/// </summary>
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; }
		public override string ToString () => $"({x:F2}, {y:F2})";
	}
	public struct Quaternion { public static Quaternion identity; }
	public enum KeyCode { Space, UpArrow, DownArrow }
	public class Object {
		public string name;
		/// <summary>
		/// Unlike Unity, the rotation is ignored and components are shallow field copies, so a
		/// clone's references to its prefab's own parts are not remapped.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject) original;
			var g = new GameObject (o.name + "(Clone)") { tag = o.tag };
			foreach (var c in o.components) {
				var copy = (Component) c.MemberwiseClone ();
				copy.gameObject = g;
				g.components.Add (copy);
			}
			g.transform.position = position;
			Console.WriteLine ($"instantiate {g.name} at {position}");
			return g;
		}
		public static void Destroy (Object obj, float t = 0) {
			Engine.Later (t, () => { Engine.objects.Remove ((GameObject) obj); Console.WriteLine ("destroy " + obj.name); });
		}
	}
	public class GameObject : Object {
		public string tag;
		public Transform transform = new ();
		internal List<Component> components = new ();
		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add (this);
			foreach (var type in components) {
				var c = (Component) Activator.CreateInstance (type);
				c.gameObject = this;
				this.components.Add (c);
			}
		}
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public void SendMessage (string methodName, object value = null) {
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				b.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, value == null ? null : new[] { value });
		}
		public static GameObject Find (string name) => Engine.objects.Find (g => g.name == name);
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}
	public class Transform : Component { public Vector3 position; }
	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke (string methodName, float time) {
			// The message goes to every MonoBehaviour on the object, whereas Unity's Invoke calls
			// the method on this behaviour only.
			Engine.Later (time, () => { if (Engine.objects.Contains (gameObject)) gameObject.SendMessage (methodName); });
		}
	}
	public class Sprite : Object { }
	public class SpriteRenderer : Component { public bool enabled = true; }
	public class TextMesh : Component { public string text; }
	public class AudioSource : Component {
		public void Play () => Console.WriteLine ("sound " + gameObject.name);
		public void PlayDelayed (float delay) => Console.WriteLine ($"sound {gameObject.name} in {delay}s");
	}
	public class ParticleSystem : Component {
		public void Play () => Console.WriteLine ("particles " + gameObject.name);
	}
	public class BoxCollider2D : Component { public Vector2 size = new Vector2 (1, 1); }
	public class Collision2D { public GameObject gameObject; }
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;
		public void AddForce (Vector2 force) {
			velocity.x += force.x / mass * Engine.stepTime;
			velocity.y += force.y / mass * Engine.stepTime;
		}
		// Nothing reads rotation, so it is not simulated.
		public void AddTorque (float torque) { }
	}
	public static class Input {
		internal static KeyCode[] held = { }, down = { };
		public static bool GetKey (KeyCode key) => held.Contains (key);
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
	}
	public static class Application {
		public static void LoadLevel (string name) => Engine.next = name;
	}
	// The loop: scenes by name, the loaded scene's objects, steps of 0.02 s.
	public static class Engine {
		public const float stepTime = 0.02f;
		public static Dictionary<string, Action> scenes = new ();
		public static List<GameObject> objects = new ();
		public static float time => steps * stepTime;
		internal static string next;
		static int steps;
		record Timer (int due, Action run);
		static List<Timer> timers = new ();
		static HashSet<(Object, Object)> contacts = new ();
		internal static void Later (float seconds, Action run) {
			timers.Add (new Timer (steps + (int) Math.Round (seconds / stepTime), run));
		}
		public static void Load (string name) {
			objects.Clear ();
			timers.Clear ();
			next = null;
			Console.WriteLine ("load " + name);
			scenes[name] ();
		}
		// Steps for so many seconds with these keys held, down in the first step.
		public static void Run (float seconds, params KeyCode[] keys) {
			for (int i = 0; i < Math.Round (seconds / stepTime); i++) {
				Input.held = keys;
				Input.down = i == 0 ? keys : new KeyCode[0];
				Step ();
			}
			Input.held = Input.down = new KeyCode[0];
		}
		public static void Step () {
			foreach (var b in All<MonoBehaviour> ().Where (b => !b.started)) {
				b.started = true;
				// Start is sent to the whole object, so behaviours on it that already started get
				// Start again; Unity calls Start once per behaviour.
				b.gameObject.SendMessage ("Start");
			}
			Send ("FixedUpdate");
			foreach (var rb in All<Rigidbody2D> ()) {
				rb.velocity.y -= 9.81f * rb.gravityScale * stepTime;
				rb.transform.position.x += rb.velocity.x * stepTime;
				rb.transform.position.y += rb.velocity.y * stepTime;
			}
			Contacts ();
			Send ("Update");
			steps++;
			for (Timer t; (t = timers.Find (x => x.due <= steps)) != null;) {
				timers.Remove (t);
				t.run ();
			}
			if (next != null) Load (next);
		}
		static List<T> All<T> () => objects.SelectMany (g => g.components.OfType<T> ()).ToList ();
		static void Send (string methodName) {
			foreach (var g in objects.ToList ()) g.SendMessage (methodName);
		}
		// Boxes that start to overlap, one with a Rigidbody2D, are told of each other.
		static void Contacts () {
			var boxes = All<BoxCollider2D> ();
			var now = new HashSet<(Object, Object)> ();
			foreach (var a in boxes) {
				foreach (var b in boxes.Skip (boxes.IndexOf (a) + 1)) {
					Vector3 p = a.transform.position, q = b.transform.position;
					// Unlike Unity's physics, an overlap only sends messages: bodies are never
					// stopped or pushed apart.
					if ((a.GetComponent<Rigidbody2D> () ?? b.GetComponent<Rigidbody2D> ()) != null && Math.Abs (p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs (p.y - q.y) * 2 < a.size.y + b.size.y && now.Add ((a, b)) && !contacts.Contains ((a, b))) {
						Touch (a, b);
						Touch (b, a);
					}
				}
			}
			contacts = now;
		}
		static void Touch (Component a, Component b) => a.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
	}
}
