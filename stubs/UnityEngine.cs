// Stand-in for the game engine (namespace UnityEngine): objects and components, the player loop
// on a simulated clock, PlayerPrefs kept in a file, Resources read from Resources/, sound, input,
// WWW and the small value types that the scripts use. Nothing is rendered: the host prints the
// screen from the objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		public bool destroyed;

		/// <summary>
		/// Marks the object destroyed at once. Unity defers actual destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			GameObject g = obj as GameObject;
			if (g != null) {
				foreach (GameObject part in g.transform.SelfAndBelow ()) {
					part.destroyed = true;
				}
				g.transform.SetParent (null);
				PlayerLoop.roots.Remove (g);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject;
			if (g == null) {
				g = ((Component)target).gameObject;
			}
			g.keepOnLoad = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component> ();
		internal bool keepOnLoad;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			PlayerLoop.roots.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unlike Unity, this calls neither OnEnable nor OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				PlayerLoop.Add (behaviour);
			}
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static IEnumerable<GameObject> All () {
			return PlayerLoop.roots.ToList ().SelectMany (r => r.transform.SelfAndBelow ());
		}

		public static GameObject Find (string name) {
			return All ().FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return All ().Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Transform parent;
		readonly List<Transform> children = new List<Transform> ();

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform newParent) {
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
				PlayerLoop.roots.Remove (gameObject);
			}
		}

		internal IEnumerable<GameObject> SelfAndBelow () {
			yield return gameObject;
			foreach (Transform child in children.ToList ()) {
				foreach (GameObject g in child.SelfAndBelow ()) {
					yield return g;
				}
			}
		}
	}

	public class Behaviour : Component {
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double resumeAt;
		internal bool atEndOfFrame;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, body = routine };
			PlayerLoop.Step (c);
			return c;
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			PlayerLoop.repeats.Add (new PlayerLoop.Repeat { owner = this, method = methodName, at = PlayerLoop.time + time, rate = repeatRate });
		}
	}

	/// <summary>
	/// The engine player's loop on a simulated clock: Awake in the order added, Start before the
	/// first Update, then each frame Update, coroutines, InvokeRepeating, OnGUI and end-of-frame
	/// coroutines.
	/// </summary>
	public static class PlayerLoop {
		public const double frameTime = 0.05;
		public static double time;
		internal static readonly List<GameObject> roots = new List<GameObject> ();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		internal static readonly List<Repeat> repeats = new List<Repeat> ();
		static bool running;

		internal class Repeat {
			public MonoBehaviour owner;
			public string method;
			public double at;
			public double rate;
		}

		public static void Reset () {
			foreach (GameObject g in roots.ToList ()) {
				Object.Destroy (g);
			}
			behaviours.Clear ();
			routines.Clear ();
			repeats.Clear ();
			time = 0;
			running = false;
			Input.NextFrame ();
			GUI.buttons.Clear ();
			GUI.tapped = null;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.loadedLevelName = "Main";
			Application.hasQuit = false;
			AudioListener.volume = 1;
		}

		internal static void Add (MonoBehaviour b) {
			behaviours.Add (b);
			if (running) {
				b.awoken = true;
				Call (b, "Awake");
			}
		}

		public static void Begin () {
			running = true;
			WakeAndStart ();
		}

		static void WakeAndStart () {
			foreach (MonoBehaviour b in behaviours.ToList ().Where (b => !b.awoken)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in behaviours.ToList ().Where (b => !b.started)) {
				b.started = true;
				IEnumerator routine = Call (b, "Start") as IEnumerator;
				if (routine != null) {
					b.StartCoroutine (routine);
				}
			}
		}

		static bool Live (MonoBehaviour b) {
			return !b.destroyed && !b.gameObject.destroyed;
		}

		public static void Frame () {
			time += frameTime;
			behaviours.RemoveAll (b => !Live (b));
			WakeAndStart ();
			Input.NextFrame ();
			List<MonoBehaviour> active = behaviours.Where (b => b.gameObject.activeInHierarchy).ToList ();
			foreach (MonoBehaviour b in active) {
				Call (b, "Update");
			}
			foreach (Coroutine c in routines.ToList ().Where (c => !c.atEndOfFrame && c.resumeAt <= time + 1e-6)) {
				routines.Remove (c);
				Step (c);
			}
			foreach (Repeat r in repeats.ToList ().Where (r => r.at <= time + 1e-6)) {
				r.at += r.rate;
				if (Live (r.owner)) {
					Call (r.owner, r.method);
				}
			}
			GUI.buttons.Clear ();
			foreach (MonoBehaviour b in active) {
				Call (b, "OnGUI");
			}
			foreach (Coroutine c in routines.ToList ().Where (c => c.atEndOfFrame)) {
				routines.Remove (c);
				Step (c);
			}
		}

		public static void Wait (double seconds) {
			for (double waited = 0; waited < seconds - 1e-6 && !Application.hasQuit; waited += frameTime) {
				Frame ();
			}
		}

		internal static void Step (Coroutine c) {
			if (!Live (c.owner)) {
				return;
			}
			bool more;
			try {
				more = c.body.MoveNext ();
			} catch (Exception e) {
				Console.Error.WriteLine ("[exception] " + e);
				return;
			}
			if (!more) {
				return;
			}
			WaitForSeconds delay = c.body.Current as WaitForSeconds;
			c.resumeAt = time + (delay != null ? delay.seconds : 0);
			c.atEndOfFrame = c.body.Current is WaitForEndOfFrame;
			routines.Add (c);
		}

		// Each script's message methods, looked up once per type and name.
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		static MethodInfo Message (Type type, string method) {
			MethodInfo m;
			if (!messages.TryGetValue ((type, method), out m)) {
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages [(type, method)] = m;
			}
			return m;
		}

		static object Call (MonoBehaviour b, string method) {
			MethodInfo m = Message (b.GetType (), method);
			if (m == null) {
				return null;
			}
			try {
				return m.Invoke (b, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine ("[exception] " + e.InnerException);
				return null;
			}
		}

		internal static void LoadLevel () {
			foreach (GameObject g in roots.Where (g => !g.keepOnLoad).ToList ()) {
				Object.Destroy (g);
			}
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	/// <summary>
	/// Kept in the file that the host opens, written on every set, so values last from one launch
	/// to the next.
	/// </summary>
	public static class PlayerPrefs {
		static string path;
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string> ();

		public static void Open (string file) {
			path = file;
			ints.Clear ();
			strings.Clear ();
			if (!File.Exists (file)) {
				return;
			}
			foreach (string line in File.ReadAllLines (file)) {
				string[] part = line.Split ('\t');
				if (part [0] == "int") {
					ints [part [1]] = int.Parse (part [2]);
				} else {
					strings [part [1]] = part [2];
				}
			}
		}

		static void Save () {
			File.WriteAllLines (path, ints.Select (p => "int\t" + p.Key + "\t" + p.Value).Concat (strings.Select (p => "string\t" + p.Key + "\t" + p.Value)));
		}

		public static int GetInt (string key) {
			return GetInt (key, 0);
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
			Save ();
		}

		public static string GetString (string key) {
			string value;
			return strings.TryGetValue (key, out value) ? value : string.Empty;
		}

		public static void SetString (string key, string value) {
			strings [key] = value;
			Save ();
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		public static Object Load (string path) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists (file)) {
				return null;
			}
			return new TextAsset { name = path, text = File.ReadAllText (file) };
		}

		/// <summary>
		/// The body is empty here, whereas Unity frees the asset from memory.
		/// </summary>
		public static void UnloadAsset (Object assetToUnload) {
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		static bool backPressed;
		static bool backThisFrame;

		/// <summary>The phone's back key: GetKeyDown(Escape) is true during the next frame.</summary>
		public static void PressBack () {
			backPressed = true;
		}

		internal static void NextFrame () {
			backThisFrame = backPressed;
			backPressed = false;
		}

		public static bool GetKeyDown (KeyCode key) {
			return key == KeyCode.Escape && backThisFrame;
		}
	}

	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application {
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName = "Main";
		public static bool hasQuit;

		public static void OpenURL (string url) {
			Console.WriteLine ("[url] " + url);
		}

		public static void Quit () {
			Console.WriteLine ("[quit]");
			hasQuit = true;
		}

		public static void LoadLevel (string name) {
			Console.WriteLine ("[level] " + name);
			loadedLevelName = name;
			PlayerLoop.LoadLevel ();
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			if (AudioListener.volume > 0) {
				Console.WriteLine ("[sound] " + clip.name);
			}
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Sprite : Object {
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { name = texture.name };
		}
	}

	public enum TextureFormat {
		RGB24
	}

	public class Texture2D : Object {
		public int width;
		public int height;

		public Texture2D (int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Copies nothing in this stub. Unity reads pixels from the active render target into the
		/// texture.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY, bool recalculateMipMaps) {
		}

		/// <summary>
		/// Does nothing here. Unity uploads the changed pixels to the graphics card.
		/// </summary>
		public void Apply () {
		}
	}

	/// <summary>
	/// A download: an http(s) address is fetched, a file path or file: address read from disk;
	/// error is set when that fails.
	/// </summary>
	public class WWW {
		public string error;
		public string text = string.Empty;
		public Texture2D texture;

		/// <summary>
		/// Downloads synchronously in the constructor, unlike Unity's WWW, which downloads in the
		/// background while the caller yields.
		/// </summary>
		public WWW (string url) {
			try {
				byte[] bytes;
				if (url.StartsWith ("http://") || url.StartsWith ("https://")) {
					using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) }) {
						bytes = client.GetByteArrayAsync (url).GetAwaiter ().GetResult ();
					}
				} else {
					bytes = File.ReadAllBytes (url.StartsWith ("file:") ? new Uri (url).LocalPath : url);
				}
				text = Encoding.UTF8.GetString (bytes);
				if (bytes.Length > 0) {
					// Any nonempty body gives a 0×0 texture without decoding an image, unlike
					// Unity.
					texture = new Texture2D (0, 0, TextureFormat.RGB24, false) { name = Path.GetFileName (url) };
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2 ();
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
		public float r, g, b, a;
		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public static readonly Color green = new Color { g = 1, a = 1 };
	}

	public enum TextAnchor {
		UpperCenter
	}

	public static class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}

	/// <summary>
	/// Immediate-mode buttons: each drawn label is listed for the screen print, and Button returns
	/// true in the frame after the host taps that label.
	/// </summary>
	public static class GUI {
		public static Color color = Color.white;
		public static readonly List<string> buttons = new List<string> ();
		public static string tapped;

		public static bool Button (Rect position, string text) {
			buttons.Add (text);
			if (tapped == text) {
				tapped = null;
				return true;
			}
			return false;
		}
	}
}
