// Stands in for the Unity engine: the host's side, which Unity's player would be. It registers and
// loads scenes, runs frames (messages, coroutines, triggers, animation, taps on uGUI buttons),
// feeds the pointer and keys, and lists what would be drawn. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<string, Action> Dic_Scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> Dic_Methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static List<GameObject> Li_Objects = new List<GameObject> ();
		internal static List<Component> Li_Components = new List<Component> ();
		internal static int i_Frame;
		static int i_Hold;
		static string s_PendingLevel;
		static bool b_Pressed;
		static KeyCode[] Keys = new KeyCode[0];
		static UI.Button Button_Pressed;

		/// <summary>
		/// Exceptions that messages, coroutines and listeners threw; each is printed, and the
		/// frame goes on, as in Unity.
		/// </summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		/// <summary>
		/// Set by Application.Quit; the host ends its run.
		/// </summary>
		public static bool QuitRequested { get; set; }

		/// <summary>
		/// The file that PlayerPrefs keep; none keeps them in memory only.
		/// </summary>
		public static string PlayerPrefsFile { get; set; }

		public static void RegisterScene (string name, Action build) { Dic_Scenes[name] = build; }

		public static void SetScreen (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>
		/// Where the pointer is and whether it is held, and which keys go down, for the next frame.
		/// </summary>
		public static void SetInput (Vector2 pointer, bool pressed, params KeyCode[] keysDown)
		{
			Input.mousePosition = pointer;
			b_Pressed = pressed;
			Keys = keysDown;
		}

		/// <summary>
		/// Destroys the current scene's objects, builds the named one, then wakes what is active
		/// in creation order.
		/// </summary>
		public static void LoadScene (string name)
		{
			foreach (GameObject go in Li_Objects) go.b_Destroyed = true;
			foreach (Component c in Li_Components) c.b_Destroyed = true;
			Li_Objects = new List<GameObject> ();
			Li_Components = new List<Component> ();
			Physics2D.Li_Touching.Clear ();
			Time.timeSinceLevelLoad = 0f;
			i_Hold++;
			try
			{
				Dic_Scenes[name] ();
			}
			finally
			{
				i_Hold--;
			}
			foreach (Component c in Li_Components.ToArray ())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.b_Awoken && mb.gameObject.activeInHierarchy) Enable (mb);
			}
		}

		public static void RunFrame (float seconds)
		{
			i_Frame++;
			Time.Advance (seconds);
			Input.Advance (b_Pressed, Keys);
			Keys = new KeyCode[0];

			for (int i = 0; i < Li_Components.Count; i++)
			{
				MonoBehaviour mb = Li_Components[i] as MonoBehaviour;
				if (mb != null && Live (mb) && !mb.b_Started)
				{
					mb.b_Started = true;
					Call (mb, "Start", null);
				}
			}
			Physics2D.Step ();
			ClickButtons ();
			Each ("Update");
			foreach (MonoBehaviour mb in Li_Components.OfType<MonoBehaviour> ().ToArray ())
			{
				foreach (MonoBehaviour.Routine r in mb.Li_Routines.ToArray ())
				{
					if (Live (mb) && mb.Li_Routines.Contains (r) && r.i_LastFrame < i_Frame && Time.time >= r.f_WakeTime) mb.Step (r);
				}
			}
			foreach (Animator a in Li_Components.OfType<Animator> ().ToArray ())
			{
				if (a.enabled && a.gameObject.activeInHierarchy) a.Step (Time.deltaTime);
			}
			Each ("LateUpdate");

			if (s_PendingLevel != null)
			{
				string s_Level = s_PendingLevel;
				s_PendingLevel = null;
				LoadScene (s_Level);
			}
		}

		/// <summary>
		/// Each active object on screen that shows a sprite or a text, with its place in pixels;
		/// sprites from Resources are named by their path.
		/// </summary>
		public static List<string> Visible ()
		{
			Camera cam = Li_Components.OfType<Camera> ().FirstOrDefault (c => c.gameObject.activeInHierarchy);
			List<string> Li_Lines = new List<string> ();
			foreach (GameObject go in Li_Objects)
			{
				if (!go.activeInHierarchy) continue;
				string s_Shows = null;
				foreach (Component c in go.Li_Components)
				{
					if (c is SpriteRenderer sr && sr.enabled && sr.sprite != null && sr.color.a > 0f) s_Shows = "sprite " + (sr.sprite.s_Path ?? sr.sprite.name);
					else if (c is UI.Image img && img.enabled && img.color.a > 0f) s_Shows = "image " + (img.sprite != null ? img.sprite.name : "");
					else if (c is TextMesh tm && !string.IsNullOrEmpty (tm.text)) s_Shows = "text \"" + tm.text + "\"";
					else if (c is UI.Text txt && txt.enabled && !string.IsNullOrEmpty (txt.text)) s_Shows = "text \"" + txt.text + "\"";
				}
				if (s_Shows == null) continue;
				Vector3 p = go.transform.position;
				if (!(go.transform is RectTransform) && cam != null)
				{
					Vector3 v = cam.WorldToViewportPoint (p);
					p = new Vector3 (v.x * Screen.width, v.y * Screen.height, 0f);
				}
				if (p.x < 0f || p.x > Screen.width || p.y < 0f || p.y > Screen.height) continue;
				Li_Lines.Add (go.name + ": " + s_Shows + " at (" + Mathf.RoundToInt (p.x) + ", " + Mathf.RoundToInt (p.y) + ")");
			}
			return Li_Lines;
		}

		internal static void LoadLevel (string name) { s_PendingLevel = name; }

		static bool Live (MonoBehaviour mb)
		{
			return !mb.b_Destroyed && mb.b_Awoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static void Each (string s_Message)
		{
			for (int i = 0; i < Li_Components.Count; i++)
			{
				MonoBehaviour mb = Li_Components[i] as MonoBehaviour;
				if (mb != null && Live (mb) && mb.b_Started) Call (mb, s_Message, null);
			}
		}

		/// <summary>
		/// A press and a release over the same topmost active button clicks it, as the event
		/// system would.
		/// </summary>
		static void ClickButtons ()
		{
			if (Input.GetMouseButtonDown (0)) Button_Pressed = ButtonAt (Input.mousePosition);
			if (Input.GetMouseButtonUp (0))
			{
				UI.Button b = ButtonAt (Input.mousePosition);
				if (b != null && b == Button_Pressed)
				{
					try
					{
						b.onClick.Invoke ();
					}
					catch (Exception ex)
					{
						Report (ex);
					}
				}
				Button_Pressed = null;
			}
		}

		static UI.Button ButtonAt (Vector2 p)
		{
			UI.Button top = null;
			foreach (UI.Button b in Li_Components.OfType<UI.Button> ())
			{
				RectTransform rt = b.transform as RectTransform;
				if (!b.enabled || !b.gameObject.activeInHierarchy || rt == null) continue;
				Vector2 c = rt.position;
				if (Math.Abs (p.x - c.x) <= rt.sizeDelta.x / 2f && Math.Abs (p.y - c.y) <= rt.sizeDelta.y / 2f) top = b;
			}
			return top;
		}

		/// <summary>
		/// Awake on first activation, then OnEnable; held while a scene is built or an object
		/// copied.
		/// </summary>
		internal static void Enable (MonoBehaviour mb)
		{
			if (i_Hold > 0) return;
			if (!mb.b_Awoken)
			{
				mb.b_Awoken = true;
				Call (mb, "Awake", null);
			}
			if (mb.enabled) Call (mb, "OnEnable", null);
		}

		internal static void Activated (GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.Li_Components.ToArray ())
			{
				if (c is MonoBehaviour) Enable ((MonoBehaviour)c);
				else if (c is Animator) ((Animator)c).Restart ();
			}
			foreach (Transform t in go.transform.Li_Children.ToArray ()) Activated (t.gameObject);
		}

		internal static void Deactivated (GameObject go)
		{
			foreach (Component c in go.Li_Components.ToArray ())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				mb.Li_Routines.Clear ();
				if (mb.b_Awoken && mb.enabled) Call (mb, "OnDisable", null);
			}
			foreach (Transform t in go.transform.Li_Children.ToArray ())
			{
				if (t.gameObject.activeSelf) Deactivated (t.gameObject);
			}
		}

		/// <summary>
		/// Calls a message if the behaviour has it, public or private, with the value when it
		/// takes one; says whether it had it.
		/// </summary>
		internal static bool Call (MonoBehaviour mb, string s_Method, object value)
		{
			if (Find (mb.GetType (), s_Method) == null) return false;
			try
			{
				Invoke (mb, s_Method, value);
			}
			catch (TargetInvocationException ex)
			{
				Report (ex.InnerException);
			}
			return true;
		}

		internal static object Invoke (MonoBehaviour mb, string s_Method, object value)
		{
			MethodInfo m = Find (mb.GetType (), s_Method);
			if (m == null) throw new MissingMethodException (mb.GetType ().Name, s_Method);
			return m.Invoke (mb, m.GetParameters ().Length == 0 ? null : new[] { value });
		}

		static MethodInfo Find (Type t, string s_Method)
		{
			MethodInfo m;
			if (!Dic_Methods.TryGetValue ((t, s_Method), out m))
			{
				for (Type tt = t; m == null && tt != typeof (MonoBehaviour); tt = tt.BaseType)
				{
					m = tt.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == s_Method && x.GetParameters ().Length <= 1);
				}
				Dic_Methods[(t, s_Method)] = m;
			}
			return m;
		}

		internal static void Report (Exception ex)
		{
			Errors.Add (ex);
			Console.WriteLine ("Exception: " + ex);
		}

		/// <summary>
		/// Copies an object with its children and components. Fields keep their values; those
		/// that point into the copied hierarchy point at the copies.
		/// </summary>
		internal static GameObject Copy (GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			i_Hold++;
			try
			{
				GameObject copy = CopyTree (original, null, map);
				foreach (KeyValuePair<object, object> kv in map.ToArray ())
				{
					if (kv.Key is Component) CopyFields (kv.Key, kv.Value, map);
				}
				return copy;
			}
			finally
			{
				i_Hold--;
			}
		}

		static GameObject CopyTree (GameObject original, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject (original.name, original.transform is RectTransform ? new[] { typeof (RectTransform) } : new Type[0]);
			if (!original.activeSelf) copy.SetActive (false);
			copy.layer = original.layer;
			copy.transform.SetParent (parent, false);
			map[original.transform] = copy.transform;
			foreach (Component c in original.Li_Components.Skip (1)) map[c] = copy.AddComponent (c.GetType ());
			foreach (Transform child in original.transform.Li_Children) CopyTree (child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// The game's public fields, and all of the stand-in's own but those it marks as not copied.
		/// </summary>
		static void CopyFields (object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType (); t != typeof (Object) && t != typeof (object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined (typeof (NonSerializedAttribute), false) || !(f.IsPublic || t.Assembly == typeof (Host).Assembly)) continue;
					f.SetValue (to, CopyValue (f.GetValue (from), map));
				}
			}
		}

		static object CopyValue (object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v == null || v is Object || v is string || v.GetType ().IsValueType) return v != null && map.TryGetValue (v, out mapped) ? mapped : v;
			if (map.TryGetValue (v, out mapped)) return mapped;
			Type t = v.GetType ();
			if (v is Array a)
			{
				Array copy = Array.CreateInstance (t.GetElementType (), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue (CopyValue (a.GetValue (i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>))
			{
				IList copy = (IList)Activator.CreateInstance (t);
				foreach (object o in (IList)v) copy.Add (CopyValue (o, map));
				return copy;
			}
			if (t.IsDefined (typeof (SerializableAttribute), false) && t.Assembly != typeof (object).Assembly && !(v is Delegate))
			{
				object copy = Activator.CreateInstance (t, true);
				map[v] = copy;
				CopyFields (v, copy, map);
				return copy;
			}
			return v;
		}
	}
}
