// Stand-in for UnityEngine's static services: Time, Debug, PlayerPrefs (kept in a file), Application,
// Input (set by the host), Resources (registered by the host), RenderSettings and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float time;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static float frameDelta;
		internal static bool inFixedStep;
		// Inside FixedUpdate deltaTime is the fixed step, as in Unity.
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime * (timeScale > 0 ? 1 : 0) : frameDelta; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Say(message == null ? "Null" : message.ToString()); }
	}

	public static class PlayerPrefs {
		/// <summary>The file that Save writes and the first use reads (a setting; tests use their own).</summary>
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.prefs";
		internal static Dictionary<string, object> values;

		static Dictionary<string, object> Values() {
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					string[] f = line.Split('\t');
					if (f.Length == 3) values[f[1]] = f[0] == "i" ? (object)int.Parse(f[2]) : f[2];
				}
			}
			return values;
		}

		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			object v;
			return Values().TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void DeleteKey(string key) { Values().Remove(key); }
		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Values())
				lines.Add((p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value.ToString().Replace('\t', ' ').Replace('\n', ' '));
			File.WriteAllLines(path, lines);
		}
	}

	public static class Application {
		public static void OpenURL(string url) { Engine.Say("OpenURL " + url); }
		public static void Quit() {
			Engine.Say("Quit");
			Engine.quit = true;
		}
		public static void LoadLevel(int index) { Engine.LoadScene(index); }
	}

	public enum KeyCode { Escape }

	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		/// <summary>Set by the host.</summary>
		public static Vector3 mousePosition { get; set; }

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>The host's part: an axis value, kept until set again.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		/// <summary>The host's part: the key reads as pressed down for the next frame.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); }

		internal static void EndFrame() { down.Clear(); }
		internal static void Clear() { axes.Clear(); down.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		/// <summary>The host's part: what Load returns for that path.</summary>
		public static void Register(string path, Object asset) { assets[path] = asset; }
	}

	public static class RenderSettings {
		public static float fogEndDistance = 800f;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
	}
}
