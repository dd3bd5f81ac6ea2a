// Stand-in for the Unity engine: only the UnityEngine members that the game's scripts call, each
// keeping the state the scripts rely on. There is no rendering, physics or sound; Engine below does
// the engine's part (frames, coroutines, collisions) for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		public string name;
		internal bool destroyed;

		// False for null and for destroyed objects.
		public static implicit operator bool(Object obj) {
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static void Destroy(GameObject obj, float t = 0f) {
			Engine.destroys.Add(new KeyValuePair<GameObject, float>(obj, Time.time + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = ((GameObject)original).tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) : this(name, true) {
		}
		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) {
				Engine.scene.Add(this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		// name is an object's name or the end of its path, such as "Parent/Child".
		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(go => go.activeInHierarchy && (go.Path() == name || go.Path().EndsWith("/" + name)));
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.scene.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}
		string Path() {
			return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
		// This object's components and its children's, those on inactive objects only when asked.
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			List<T> found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> found) {
			if (!includeInactive && !t.gameObject.activeSelf) {
				return;
			}
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t.children) {
				Collect(child, includeInactive, found);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) {
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}
		// Rotation is not applied: the stand-in's objects all face forward.
		public void Translate(Vector3 translation) {
			position = position + translation;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the coroutine to its first yield at once; Engine resumes it on later frames.
		public void StartCoroutine(IEnumerator routine) {
			Engine.StartRoutine(this, routine);
		}
		public void StartCoroutine(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)method.Invoke(this, null));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf {
		public static float Clamp01(float value) {
			return Math.Clamp(value, 0f, 1f);
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		// The frame's step times timeScale.
		public static float deltaTime { get; internal set; }
		// Scaled time since the start; it stands still while timeScale is 0.
		public static float time { get; internal set; }
	}

	public static class Random {
		static System.Random random = new System.Random();

		// max is left out.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	// Counts scaled time, so it never ends while timeScale is 0.
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public class Texture : Object {
	}

	public class Canvas : Behaviour {
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1f;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value) {
			ints[key] = value;
		}
		public static void DeleteAll() {
			ints.Clear();
		}
	}

	// There are no clips: a source plays until it is stopped. timesPlayed counts the calls to Play.
	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public int timesPlayed;

		public void Play() {
			isPlaying = true;
			timesPlayed++;
		}
		public void Stop() {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	// There are no clips: the last animation faded to keeps playing.
	public class Animation : Behaviour {
		string playing;

		public void CrossFade(string animation) {
			playing = animation;
		}
		public bool IsPlaying(string name) {
			return playing == name;
		}
	}

	public class Rigidbody : Component {
		public float mass = 1f;
	}

	public class Collider : Component {
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Resources {
		// There are no asset files: the asset is a GameObject named after the path, kept out of the scene.
		public static Object Load(string path) {
			return new GameObject(path, false);
		}
	}

	// Loading a scene only records the request.
	public static class Application {
		// The build order; 3 and 4 are two scenes that the scripts never load by name.
		static readonly string[] buildOrder = { "Splash", "ModeChoose", "missionChoose", null, null, "FreeMode", "BigCity", "Farm", "SmallCity" };

		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Array.IndexOf(buildOrder, loadedLevelName); } }
		public static bool quitRequested { get; internal set; }

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}
		public static void Quit() {
			quitRequested = true;
		}
	}

	/// <summary>
	/// The engine's part, for the example and the tests: runs frames, resumes coroutines, carries
	/// out destroys and delivers collisions and triggers to the scripts, as Unity would.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
		static List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
			public bool done;
		}

		// One frame: Start once on each new enabled behaviour of an active object, Update on each,
		// then the coroutines that are due, then the destroys that are due.
		public static void RunFrame(float step = 1f / 60f) {
			frame++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started && Live(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.started && Live(behaviour)) {
					Call(behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToList()) {
				if (routine.frame < frame && Time.time >= routine.resumeAt) {
					Step(routine);
				}
			}
			routines.RemoveAll(routine => routine.done);
			foreach (KeyValuePair<GameObject, float> due in destroys.Where(d => Time.time >= d.Value).ToList()) {
				destroys.Remove(due);
				Remove(due.Key);
			}
		}

		// The horse hitting an object: OnCollisionEnter to each script on either object, naming the other.
		public static void Collide(GameObject a, GameObject b) {
			if (!a.activeInHierarchy || !b.activeInHierarchy) {
				return;
			}
			ContactPoint contact = new ContactPoint { point = (a.transform.position + b.transform.position) * 0.5f };
			Send(a, "OnCollisionEnter", new Collision { gameObject = b, contacts = new[] { contact } });
			Send(b, "OnCollisionEnter", new Collision { gameObject = a, contacts = new[] { contact } });
		}

		// An object entering a trigger: OnTriggerEnter to each script on either object, with the other's collider.
		public static void Trigger(GameObject a, GameObject b) {
			if (!a.activeInHierarchy || !b.activeInHierarchy) {
				return;
			}
			Send(a, "OnTriggerEnter", ColliderOf(b));
			Send(b, "OnTriggerEnter", ColliderOf(a));
		}

		// Empties the scene and resets time, volume, saved values and scene requests.
		public static void Reset() {
			scene.Clear();
			destroys.Clear();
			routines.Clear();
			frame = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Time.time = 0f;
			AudioListener.volume = 1f;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = null;
			Application.quitRequested = false;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine) {
			if (!routine.owner.gameObject || !routine.body.MoveNext()) {
				routine.done = true;
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame;
			routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
		}

		static bool Live(MonoBehaviour behaviour) {
			return behaviour.enabled && behaviour.gameObject && behaviour.gameObject.activeInHierarchy;
		}

		// Calls the script's message method, private ones included, when it has one.
		static void Call(MonoBehaviour behaviour, string method, params object[] arguments) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.GetTypeArray(arguments), null);
			if (info != null) {
				info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		static void Send(GameObject target, string method, object argument) {
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList()) {
				Call(behaviour, method, argument);
			}
		}

		static Collider ColliderOf(GameObject go) {
			return go.GetComponent<Collider>() ?? go.AddComponent<Collider>();
		}

		static void Remove(GameObject go) {
			go.destroyed = true;
			foreach (Component component in go.components) {
				component.destroyed = true;
			}
			scene.Remove(go);
			foreach (Transform child in go.transform.children.ToList()) {
				Remove(child.gameObject);
			}
		}
	}
}
