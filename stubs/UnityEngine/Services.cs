// Stands in for the Unity engine: time, input, screen, application, player prefs, resources and
// the debug log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public enum SystemLanguage
	{
		Arabic, Chinese, Czech, Danish, Dutch, English, Finnish, French, German, Greek, Hungarian,
		Italian, Japanese, Korean, Norwegian, Polish, Portuguese, Russian, Spanish, Swedish, Turkish,
		Ukrainian, Unknown
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }

		internal static void Advance (float seconds)
		{
			unscaledDeltaTime = seconds;
			unscaledTime += seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Starts at 1280 by 720 and changes only when the host sets it; Unity reports the real
		/// screen size.
		/// </summary>
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	/// <summary>
	/// The pointer is mouse button 0; the host sets it before each frame.
	/// </summary>
	public static class Input
	{
		static bool b_Held, b_WasHeld;
		static KeyCode[] Keys = new KeyCode[0];

		public static Vector3 mousePosition { get; internal set; }

		internal static void Advance (bool b_Pressed, KeyCode[] keysDown)
		{
			b_WasHeld = b_Held;
			b_Held = b_Pressed;
			Keys = keysDown;
		}

		/// <summary>
		/// Only button 0 ever reads as pressed in this stub; Unity also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && b_Held && !b_WasHeld; }
		public static bool GetMouseButton (int button) { return button == 0 && b_Held; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !b_Held && b_WasHeld; }
		public static bool GetKeyDown (KeyCode key) { return Keys.Contains (key); }
	}

	public static class Application
	{
		/// <summary>
		/// Loads at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) { Host.LoadLevel (name); }

		public static void Quit () { Host.QuitRequested = true; }

		/// <summary>
		/// Prints the address instead of opening it, unlike Unity, which hands it to the system's
		/// browser.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL: " + url); }

		/// <summary>
		/// The language of the machine's culture.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo ci = CultureInfo.CurrentUICulture;
				while (!ci.IsNeutralCulture && !ci.Equals (CultureInfo.InvariantCulture)) ci = ci.Parent;
				SystemLanguage l;
				return Enum.TryParse (ci.EnglishName, out l) ? l : SystemLanguage.Unknown;
			}
		}
	}

	/// <summary>
	/// Kept in the host's file, so a save outlives the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> Dic_Memory = new Dictionary<string, string> ();

		static Dictionary<string, string> Read ()
		{
			if (Host.PlayerPrefsFile == null) return Dic_Memory;
			if (!File.Exists (Host.PlayerPrefsFile)) return new Dictionary<string, string> ();
			return JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (Host.PlayerPrefsFile));
		}

		public static string GetString (string key)
		{
			string value;
			return Read ().TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			Dictionary<string, string> prefs = Read ();
			prefs[key] = value;
			if (Host.PlayerPrefsFile != null)
			{
				File.WriteAllText (Host.PlayerPrefsFile, JsonSerializer.Serialize (prefs, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
			}
		}
	}

	/// <summary>
	/// Sprites from the placeholder images under Resources/ beside the program, one per file,
	/// named after it.
	/// </summary>
	public static class Resources
	{
		static string Root (string path) { return Path.Combine (AppContext.BaseDirectory, "Resources", path); }

		public static T Load<T> (string path) where T : Object
		{
			// Any .png found comes back as a Sprite whatever T is, and other asset files are never
			// found; Unity loads the asset of the asked type.
			return File.Exists (Root (path) + ".png") ? (T)(Object)new Sprite (Path.GetFileName (path)) { s_Path = path } : null;
		}

		public static T[] LoadAll<T> (string path) where T : Object
		{
			if (!Directory.Exists (Root (path))) return new T[0];
			return Directory.GetFiles (Root (path), "*.png").OrderBy (f => f, StringComparer.Ordinal)
				.Select (f => (T)(Object)new Sprite (Path.GetFileNameWithoutExtension (f)) { s_Path = path + "/" + Path.GetFileNameWithoutExtension (f) }).ToArray ();
		}

		/// <summary>
		/// Nothing is held, so nothing is freed.
		/// </summary>
		public static void UnloadUnusedAssets ()
		{
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}
}
