// A plain stand-in of the Unity engine, not Unity: the player's services, and the frame loop that the host drives.
using System.Buffers.Binary;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine {
	/// <summary>
	/// Kept in memory; Save writes them to the file at path, which the next start reads.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object>();
					foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0]) {
						string[] part = line.Split('\t', 3);
						prefs[part[0]] = part[1] == "int" ? int.Parse(part[2]) : part[1] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : part[2];
					}
				}
				return prefs;
			}
		}

		internal static void Reload() => prefs = null;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Prefs.GetValueOrDefault(key) is int value ? value : defaultValue;
		public static float GetFloat(string key) => Prefs.GetValueOrDefault(key) is float value ? value : 0;
		public static string GetString(string key) => Prefs.GetValueOrDefault(key) as string ?? "";
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;

		public static void Save() {
			File.WriteAllLines(path, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime => Host.frameLength * timeScale;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 acceleration;
		/// <summary>
		/// The key that the host presses for one frame.
		/// </summary>
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
		/// <summary>
		/// A phone has no keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName) => 0;
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public enum RuntimePlatform { WindowsEditor, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName;

		/// <summary>
		/// The named scene replaces the loaded one once the current message or frame ends.
		/// </summary>
		public static void LoadLevel(string name) => Host.pending = name;
		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
		public static void Quit() => Console.WriteLine("quit");
	}

	/// <summary>
	/// An HTTP GET of the URL, done when it is made; the client honours http_proxy.
	/// </summary>
	public class WWW {
		readonly string url;
		readonly byte[] bytes = new byte[0];

		public WWW(string url) {
			this.url = url;
			try {
				using HttpClient client = new HttpClient();
				bytes = client.GetByteArrayAsync(url).Result;
			} catch (Exception e) {
				Console.WriteLine("WWW " + url + ": " + e.GetBaseException().Message);
			}
		}

		public string text => Encoding.UTF8.GetString(bytes);

		/// <summary>
		/// The width and height are read from the PNG's header.
		/// </summary>
		public Texture2D texture => new Texture2D {
			name = Path.GetFileName(new Uri(url).AbsolutePath),
			width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)),
			height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20))
		};
	}

	/// <summary>
	/// What the host drives: scene loads, frames and the messages of buttons and triggers. A script's
	/// exception is printed and the game goes on.
	/// </summary>
	public static class Host {
		public static float frameLength = 1 / 30f;
		/// <summary>
		/// Builds the named scene's objects.
		/// </summary>
		public static Action<string> build;
		internal static string pending;
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

		public static IEnumerable<GameObject> objects => GameObject.all;

		/// <summary>
		/// A new start of the player: no objects, prefs read again from their file, unpaused.
		/// </summary>
		public static void Reset(string firstScene) {
			GameObject.all.Clear();
			coroutines.Clear();
			PlayerPrefs.Reload();
			Time.timeScale = 1;
			Input.acceleration = new Vector3();
			pending = firstScene;
			Settle();
		}

		public static void Frame() {
			foreach ((MonoBehaviour, IEnumerator routine) coroutine in coroutines.ToList())
				if (!(bool)Run(() => coroutine.routine.MoveNext(), "coroutine"))
					coroutines.Remove(coroutine);
			foreach (MonoBehaviour script in Scripts().ToList())
				if (script.enabled && script.gameObject.active)
					Send(script, "Update");
			Input.keyDown = null;
			Settle();
		}

		/// <summary>
		/// Calls the script's method where it has one, as a message does.
		/// </summary>
		public static object Send(MonoBehaviour script, string method, params object[] args) {
			MethodInfo info = script.GetType().GetMethod(method);
			if (info == null)
				return null;
			// A button's argument comes as typed; it is converted to the parameter's type.
			ParameterInfo[] parameters = info.GetParameters();
			for (int i = 0; i < args.Length && i < parameters.Length; i++)
				if (!parameters[i].ParameterType.IsInstanceOfType(args[i]))
					args[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
			return Run(() => info.Invoke(script, args), script.GetType().Name + "." + method);
		}

		/// <summary>
		/// Loads the scene that a script asked for, if any, after the current message or frame.
		/// </summary>
		public static void Settle() {
			while (pending != null) {
				Application.loadedLevelName = pending;
				pending = null;
				GameObject.all.RemoveAll(g => !g.transform.root.gameObject.kept);
				coroutines.RemoveAll(c => !c.owner.transform.root.gameObject.kept);
				Console.WriteLine("scene: " + Application.loadedLevelName);
				build(Application.loadedLevelName);
				List<MonoBehaviour> fresh = Scripts().Where(s => !s.started).ToList();
				fresh.ForEach(s => s.started = true);
				fresh.ForEach(s => Send(s, "Awake"));
				fresh.ForEach(s => Send(s, "Main"));
				foreach (MonoBehaviour script in fresh)
					if (Send(script, "Start") is IEnumerator routine && (bool)Run(() => routine.MoveNext(), "coroutine"))
						coroutines.Add((script, routine));
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() => GameObject.all.SelectMany(g => g.GetComponents<MonoBehaviour>());

		static object Run(Func<object> call, string what) {
			try {
				return call();
			} catch (Exception e) {
				e = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine(what + ": " + e.GetType().Name + ": " + e.Message.Split('\n')[0]);
				return false;
			}
		}
	}
}
