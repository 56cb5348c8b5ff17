// Stands in for the Unity engine: uGUI texts, images and buttons, and the events buttons raise.
// A tap released over an active button invokes its onClick (see Host).
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		readonly List<UnityAction> Li_Listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) { Li_Listeners.Add (call); }

		public void Invoke ()
		{
			foreach (UnityAction call in Li_Listeners.ToArray ()) call ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent : Events.UnityEvent
		{
		}
	}
}
