// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the app, scene loads,
// input and saved values, all played by the host (Host.cs).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Application {
		public static RuntimePlatform platform { get { return Host.Platform; } }
		public static string loadedLevelName { get { return Host.scene; } }
		/// <summary>
		/// The scene loads at the end of the frame; every object not kept by DontDestroyOnLoad goes.
		/// </summary>
		public static void LoadLevel(string name) { Host.sceneToLoad = name; }
		/// <summary>
		/// This only logs the address, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Opens " + url); }
		public static void Quit() {
			Debug.Log("The app quits");
			Host.Quit = true;
		}
	}

	public struct Touch {
		public Vector2 deltaPosition;
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Host.pointer; } }
		/// <summary>
		/// The button number is ignored, unlike Unity, which checks the button asked for.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return Host.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return Host.mouseUp; }
		/// <summary>
		/// Any key asked for answers with the back key press, unlike Unity, which checks that key.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Host.backKey; }
		public static Touch GetTouch(int index) {
			return new Touch { deltaPosition = Host.pointer - Host.pointerBefore };
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() {
			if (Host.PrefsFile == null) { return; }
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) { lines.Add(pair.Key + "=" + pair.Value); }
			File.WriteAllLines(Host.PrefsFile, lines);
		}
		internal static void Load() {
			values.Clear();
			if (Host.PrefsFile == null || !File.Exists(Host.PrefsFile)) { return; }
			foreach (string line in File.ReadAllLines(Host.PrefsFile)) {
				int cut = line.LastIndexOf('=');
				values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
			}
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene() { return new Scene { name = Host.scene }; }
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
