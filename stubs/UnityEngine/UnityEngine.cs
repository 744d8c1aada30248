// A plain stand-in for the Unity engine (4.x API), not the engine: just the members that the scripts
// in src/ call, each doing the plain work and no more. No physics, no rendering, no sound; the
// example player runs the frame loop and sets and reads the public state here.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		// Copies the object and each of its components with their fields, as a prefab is copied.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject)original.MemberwiseClone();
			copy.components = copy.components.ConvertAll(c => (Component)c.MemberwiseClone());
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject.scene.Add(copy);
			return copy;
		}

		public static void Destroy(Object obj) {
			obj.destroyed = true;
			GameObject.scene.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();	// the live objects
		public string name;
		public List<Component> components = new List<Component>();

		// A new object is a prefab until the player or Instantiate puts it in the scene.
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}

		public static GameObject Find(string name) {
			return scene.Find(g => g.name == name);
		}

		public T GetComponent<T>() where T : Component {
			return components.Find(c => c is T) as T;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public void Rotate(float x, float y, float z) {
			rotation.eulerAngles += new Vector3(x, y, z);
		}

		// The scenes keep moving objects unrotated, so local and world axes agree.
		public void Translate(float x, float y, float z) {
			position += new Vector3(x, y, z);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Holds only the rotation's angles.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// Values that nothing moves: there is no physics.
	public class Rigidbody : Component {
		public float mass = 1;
		public RigidbodyConstraints constraints;
		public Vector3 angularVelocity;
	}

	[Flags]
	public enum RigidbodyConstraints { FreezeRotationX = 1, FreezeRotationY = 2, FreezePositionZ = 4 }

	public class BoxCollider : Component {
	}

	public class AudioSource : Behaviour {
		public void Play() {
		}
	}

	// Looks along +z at orthographic size 5: Screen.height / 10 pixels make one unit.
	public class Camera : Behaviour {
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float unit = Screen.height / 10f;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / unit, c.y + (p.y - Screen.height / 2f) / unit, c.z + p.z);
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode { Escape, R, LeftControl }

	// Answers what the player set for the current frame.
	public static class Input {
		public static KeyCode? key;
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode k) {
			return key == k;
		}

		public static float GetAxis(string name) {
			float value;
			axes.TryGetValue(name, out value);
			return value;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}
	}

	// Records the requests; the player carries them out after the frame.
	public static class Application {
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}

		public static void Quit() {
			quit = true;
		}
	}

	// Records what is drawn for the player to print.
	public static class GUI {
		public static List<string> drawn = new List<string>();

		public static void Label(Rect r, string text) {
			drawn.Add(text);
		}

		// GUI rects count y from the top of the screen, mouse positions from the bottom.
		public static bool Button(Rect r, string text) {
			float bottom = Screen.height - r.y - r.height;
			drawn.Add("[" + text + "] x " + r.x + " to " + (r.x + r.width) + ", y " + bottom + " to " + (bottom + r.height));
			Vector3 m = Input.mousePosition;
			return Input.mouseDown && m.x >= r.x && m.x < r.x + r.width && m.y >= bottom && m.y < bottom + r.height;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Mathf {
		public static float Max(float a, float b) {
			return Math.Max(a, b);
		}

		public static float Min(float a, float b) {
			return Math.Min(a, b);
		}
	}
}
