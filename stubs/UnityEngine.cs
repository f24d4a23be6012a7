// Stand-in for the Unity engine: objects, components, frames, input and levels; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}
		public static bool operator == (Object a, Object b) {
			return ReferenceEquals(a ? a : null, b ? b : null);
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Marks the object, and each component of a GameObject, destroyed at once, so it tests
		/// false in the same frame; Unity delays destruction until after the current Update loop.
		/// </summary>
		public static void DestroyObject (Object o) {
			if (o is GameObject g) {
				g.components.ForEach(c => c.destroyed = true);
			}
			o.destroyed = true;
		}
		public static void DontDestroyOnLoad (Object o) {
			Engine.kept.Add(o);
		}
		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Live<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T GetComponent<T> () where T : Component {
			return (T)components.FirstOrDefault(c => c is T && c);
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b) {
				Engine.fresh.Add(b);
			}
			return c;
		}
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault(o => o && o.activeSelf && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public void Rotate (float x, float y, float z) {
			eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
		}
	}

	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public static readonly Color white = new Color(1, 1, 1, 1);
		public static readonly Color clear = new Color(0, 0, 0, 0);
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime {
			// A fixed sixtieth of a second times timeScale, whereas Unity's deltaTime is the
			// measured length of the last frame.
			get { return timeScale / 60f; }
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class Input {
		internal static Vector3? next;
		internal static bool down;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}
		// Host side: a click at this point in the next frame.
		public static void Click (Vector3 point) {
			next = point;
		}
	}

	public class Camera : Component {
		public static Camera main {
			get { return FindObjectOfType<Camera>(); }
		}
		public Vector3 ScreenToWorldPoint (Vector3 point) {
			// Returns the point unchanged, whereas Unity maps it through the camera's projection.
			return point;
		}
	}

	public class Collider2D : Component {
		public Vector3 size = new Vector3(1, 1, 0);
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		/// <summary>
		/// Ignores the direction and returns the first live collider whose box contains the origin,
		/// whereas Unity casts along the direction.
		/// </summary>
		public static RaycastHit2D Raycast (Vector3 origin, Vector3 direction) {
			return new RaycastHit2D { collider = Engine.Live<Collider2D>().FirstOrDefault(c => Math.Abs(origin.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(origin.y - c.transform.position.y) <= c.size.y / 2) };
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying;
		public List<AudioClip> clips = new List<AudioClip>();

		public void Stop () {
			isPlaying = false;
		}
		public void PlayOneShot (AudioClip clip) {
			clips.Add(clip);
			isPlaying = true;
		}
	}

	public class SpriteRenderer : Component {
		public bool enabled = true;
	}

	public enum TextAnchor { LowerCenter }

	public enum SystemLanguage { English, Japanese, Turkish, Unknown }

	public class AsyncOperation {
		public bool isDone;
		public float progress;
		internal string level;
	}

	public static class Application {
		// Host side: the code that creates each level's objects.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PrincessFish");
		public static string loadedLevelName;
		internal static string pending;
		internal static AsyncOperation loading;

		public static SystemLanguage systemLanguage {
			get {
				SystemLanguage language;
				return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
			}
		}
		public static void LoadLevel (string name) {
			pending = name;
		}
		public static AsyncOperation LoadLevelAsync (string name) {
			return loading = new AsyncOperation { level = name };
		}
	}

	// Host side: plays frames as Unity would.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<Object> kept = new HashSet<Object>();
		internal static List<MonoBehaviour> fresh = new List<MonoBehaviour>(), started = new List<MonoBehaviour>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static float time;

		internal static IEnumerable<T> Live<T> () {
			return objects.Where(o => o && o.activeSelf).SelectMany(o => o.components).Where(c => c).OfType<T>();
		}

		static object Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		public static void Frame () {
			time += Time.deltaTime;
			Input.down = Input.next.HasValue;
			Input.mousePosition = Input.next ?? Input.mousePosition;
			Input.next = null;

			var stepping = routines.ToList();
			List<MonoBehaviour> ready = fresh.FindAll(b => b && b.gameObject.activeSelf);
			fresh.RemoveAll(ready.Contains);
			ready.ForEach(b => Call(b, "Awake"));
			foreach (MonoBehaviour b in ready) {
				started.Add(b);
				if (Call(b, "Start") is IEnumerator routine && routine.MoveNext()) {
					routines.Add((b, routine));
				}
			}
			foreach (MonoBehaviour b in started.ToList()) {
				if (b && b.gameObject.activeSelf) {
					Call(b, "Update");
				}
			}
			// Steps each running routine once a frame whatever it yields, so a WaitForSeconds here
			// waits one frame, unlike Unity.
			stepping.FindAll(r => !r.owner || !r.routine.MoveNext()).ForEach(r => routines.Remove(r));
			foreach (var due in invokes.FindAll(i => i.at <= time)) {
				invokes.Remove(due);
				if (due.owner) {
					Call(due.owner, due.method);
				}
			}

			AsyncOperation loading = Application.loading;
			if (loading != null && (loading.progress = Math.Min(1, loading.progress + 0.25f)) == 1) {
				loading.isDone = true;
				Application.loading = null;
				Application.pending = loading.level;
			}
			string level = Application.pending;
			if (level != null) {
				Application.pending = null;
				objects.FindAll(o => !kept.Contains(o)).ForEach(Object.DestroyObject);
				objects.RemoveAll(o => !o);
				Application.loadedLevelName = level;
				if (Application.levels.ContainsKey(level)) {
					Application.levels[level]();
				}
			}
		}

		// Host side: a new run, with no objects, levels or time.
		public static void Reset () {
			objects.ForEach(Object.DestroyObject);
			objects.Clear();
			kept.Clear();
			fresh.Clear();
			started.Clear();
			routines.Clear();
			invokes.Clear();
			Application.levels.Clear();
			Application.loadedLevelName = Application.pending = null;
			Application.loading = null;
			Input.next = null;
			Time.timeScale = 1;
			time = 0;
		}
	}
}
