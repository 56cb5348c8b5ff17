// Stands in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>
	/// Counts as false, and equal to null, once destroyed.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool b_Destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return !IsNull (o); }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.b_Destroyed; }

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and a component passed in fails at this cast.
			// Unity instead clones the component's whole object and returns the copy's matching
			// component.
			GameObject GA_Copy = Host.Copy ((GameObject)original);
			GA_Copy.name = original.name + "(Clone)";
			GA_Copy.transform.position = position;
			GA_Copy.transform.rotation = rotation;
			Host.Activated (GA_Copy);
			return GA_Copy;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> Li_Components = new List<Component> ();
		bool b_Active = true;

		public int layer;

		public GameObject (string name = "GameObject", params Type[] components)
		{
			this.name = name;
			Host.Li_Objects.Add (this);
			Attach (Array.IndexOf (components, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ());
			foreach (Type t in components)
			{
				if (!typeof (Transform).IsAssignableFrom (t)) AddComponent (t);
			}
		}

		public Transform transform { get { return (Transform)Li_Components[0]; } }

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find (string name)
		{
			// Compares the whole name only, while Unity also reads a name holding '/' as a path
			// down the hierarchy.
			return Host.Li_Objects.Find (go => go.activeInHierarchy && go.name == name);
		}

		public bool activeSelf { get { return b_Active; } }

		public bool activeInHierarchy
		{
			get { return b_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Wakes or enables the behaviours below that turn on; those that turn off get OnDisable
		/// and lose their coroutines.
		/// </summary>
		public void SetActive (bool value)
		{
			if (b_Active == value) return;
			bool b_Was = activeInHierarchy;
			b_Active = value;
			if (b_Was && !activeInHierarchy) Host.Deactivated (this);
			else if (!b_Was && activeInHierarchy) Host.Activated (this);
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			Li_Components.Add (c);
			Host.Li_Components.Add (c);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type t)
		{
			Component c = (Component)Activator.CreateInstance (t, true);
			Attach (c);
			if (c is MonoBehaviour && activeInHierarchy) Host.Enable ((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in Li_Components)
			{
				if (c is T) return (T)(object)c;
			}
			return default (T);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		/// <summary>
		/// Calls the method on every behaviour of this object, with the value when it takes one.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool b_Received = false;
			foreach (Component c in Li_Components.ToArray ())
			{
				if (c is MonoBehaviour) b_Received |= Host.Call ((MonoBehaviour)c, methodName, value);
			}
			if (!b_Received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		[field: NonSerialized] public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag: setting it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
	}

	/// <summary>
	/// Waits in scaled time, so a freeze frame holds it.
	/// </summary>
	public class WaitForSeconds : YieldInstruction
	{
		internal float f_Seconds;

		public WaitForSeconds (float seconds) { f_Seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool b_Awoken, b_Started;
		[NonSerialized] internal List<Routine> Li_Routines = new List<Routine> ();

		internal class Routine
		{
			public IEnumerator Enumerator;
			public string s_Name;
			public float f_WakeTime;
			public int i_LastFrame;
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return Start (routine, null); }

		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }

		public Coroutine StartCoroutine (string methodName, object value)
		{
			return Start ((IEnumerator)Host.Invoke (this, methodName, value), methodName);
		}

		/// <summary>
		/// Runs to the first yield at once; an inactive object starts nothing.
		/// </summary>
		Coroutine Start (IEnumerator e, string s_Name)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { Enumerator = e, s_Name = s_Name };
			Li_Routines.Add (r);
			Step (r);
			return new Coroutine ();
		}

		public void StopCoroutine (string methodName)
		{
			Li_Routines.RemoveAll (r => r.s_Name == methodName);
		}

		internal void Step (Routine r)
		{
			r.i_LastFrame = Host.i_Frame;
			bool b_More = false;
			try
			{
				b_More = r.Enumerator.MoveNext ();
			}
			catch (Exception ex)
			{
				Host.Report (ex);
			}
			if (!b_More)
			{
				Li_Routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.Enumerator.Current as WaitForSeconds;
			r.f_WakeTime = wait != null ? Time.time + wait.f_Seconds : 0f;
		}
	}

	public class Transform : Component
	{
		[NonSerialized] Transform T_Parent;
		[NonSerialized] internal List<Transform> Li_Children = new List<Transform> ();

		public Vector3 localPosition;
		/// <summary>
		/// A world rotation kept apart from the parent, unlike Unity, where a child turns with its
		/// parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return T_Parent; } set { SetParent (value); } }

		public void SetParent (Transform value) { SetParent (value, true); }

		/// <summary>
		/// Keeps the world position unless told not to.
		/// </summary>
		public void SetParent (Transform value, bool worldPositionStays)
		{
			Vector3 V3_World = position;
			if (T_Parent != null) T_Parent.Li_Children.Remove (this);
			T_Parent = value;
			if (value != null) value.Li_Children.Add (this);
			if (worldPositionStays) position = V3_World;
		}

		public Vector3 position
		{
			// Adds only the parent's position and ignores its rotation and scale, which Unity
			// applies to localPosition.
			get { return T_Parent == null ? localPosition : T_Parent.position + localPosition; }
			set { localPosition = T_Parent == null ? value : value - T_Parent.position; }
		}

		public Vector3 localEulerAngles
		{
			// Sets the world rotation, while Unity sets it relative to the parent, so the two
			// agree only when there is no parent.
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate (Vector3 translation) { localPosition += rotation * translation; }

		public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers); }
	}

	/// <summary>
	/// Under an overlay canvas its position is in screen pixels; anchoredPosition is the offset
	/// from its parent.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
