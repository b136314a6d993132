// Stand-in for the Unity engine (not Unity itself): time, screen, touches, logging, saved values,
// resources, scene loading and the immediate-mode GUI, as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>The host sets the size, in pixels.</summary>
	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		/// <summary>In pixels from the bottom left of the screen.</summary>
		public Vector2 position;
		public TouchPhase phase;

		public Touch (Vector2 position, TouchPhase phase) {
			this.position = position;
			this.phase = phase;
		}
	}

	/// <summary>The touches of the current frame, as the host gives them.</summary>
	public static class Input {
		internal static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning (object message, Object context = null) {
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError (object message, Object context = null) {
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>Saved values, kept in memory. A missing key reads 0 or "".</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T> (string key, T missing) {
			return values.TryGetValue(key, out object value) && value is T ? (T)value : missing;
		}

		public static int GetInt (string key) { return Get(key, 0); }
		public static float GetFloat (string key) { return Get(key, 0f); }
		public static string GetString (string key) { return Get(key, ""); }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }

		public static void DeleteAll () {
			values.Clear();
		}
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Resources {
		/// <summary>A Texture for each file of Resources/path beside the built assemblies, in file-name order.</summary>
		public static Object[] LoadAll (string path, Type systemTypeInstance) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, file => (Object)new Texture2D { name = Path.GetFileNameWithoutExtension(file) });
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>Ends the live scene and builds the host's scene of that build index, at the end of the frame when called during one.</summary>
		public static void LoadLevel (int index) {
			Host.LoadLevel(index);
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
	}

	public class GUISkin {
		public GUIStyle window = new GUIStyle();
	}

	/// <summary>Keeps what the last OnGUI pass drew, for the host to read: that is the screen.</summary>
	public static class GUI {
		public delegate void WindowFunction (int id);

		public static GUISkin skin = new GUISkin();
		public static Color backgroundColor;
		public static readonly List<string> labels = new List<string>();
		public static readonly List<Texture> textures = new List<Texture>();
		public static readonly List<Rect> windows = new List<Rect>();
		static List<Action> openWindows = new List<Action>();

		public static void Label (Rect position, string text) {
			labels.Add(text);
		}

		public static void DrawTexture (Rect position, Texture image) {
			if (image) {
				textures.Add(image);
			}
		}

		/// <summary>Drawn, never clicked: there is no mouse here, the game reads touches.</summary>
		public static bool Button (Rect position, Texture image) {
			DrawTexture(position, image);
			return false;
		}

		/// <summary>As in Unity, the window's function runs once the OnGUI that opened it returns.</summary>
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			windows.Add(clientRect);
			openWindows.Add(() => func(id));
			return clientRect;
		}

		public static void UnfocusWindow () {
		}

		internal static void Clear () {
			labels.Clear();
			textures.Clear();
			windows.Clear();
		}

		internal static void EndWindows () {
			Action[] open = openWindows.ToArray();
			openWindows.Clear();
			foreach (Action window in open) {
				try {
					window();
				} catch (Exception e) {
					Debug.LogError(e);
				}
			}
		}
	}
}
