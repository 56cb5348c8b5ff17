// Stands in for the Unity engine: renderers, sprites, texts, particles, sound and the animator.
// Nothing is drawn or heard: these hold their state, and sounds are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		internal string s_Path;

		/// <summary>
		/// A blank placeholder of this name; only the stand-in makes sprites this way.
		/// </summary>
		public Sprite (string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material ()
		{
		}

		public Material (Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		[NonSerialized] bool b_OwnMaterial;

		public bool enabled = true;
		public string sortingLayerName;
		public int sortingOrder;
		public Material sharedMaterial;

		/// <summary>
		/// This renderer's own copy of its shared material, made at the first call.
		/// </summary>
		public Material material
		{
			get
			{
				if (!b_OwnMaterial)
				{
					sharedMaterial = sharedMaterial != null ? new Material (sharedMaterial) : new Material ();
					b_OwnMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play (bool withChildren = true) { isPlaying = true; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the clip and its volume, the listener's volume included.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f)
		{
			Console.WriteLine ("Sound: " + clip.name + " at " + (volumeScale * AudioListener.volume).ToString ("0.##"));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	/// <summary>
	/// A state of an Animator: its length, whether it loops or which state follows it, and its
	/// timed keys, each an action on the animated object. Only the stand-in has this form.
	/// </summary>
	public class AnimationClip
	{
		internal string s_State;
		internal float f_Length;
		internal bool b_Loop;
		internal string s_Next;
		internal List<KeyValuePair<float, Action<GameObject>>> Li_Keys = new List<KeyValuePair<float, Action<GameObject>>> ();

		/// <summary>
		/// With neither loop nor next state, it holds at its end.
		/// </summary>
		public AnimationClip (string state, float length, bool loop = false, string next = null)
		{
			s_State = state;
			f_Length = length;
			b_Loop = loop;
			s_Next = next;
		}

		public AnimationClip Key (float time, Action<GameObject> action)
		{
			Li_Keys.Add (new KeyValuePair<float, Action<GameObject>> (time, action));
			return this;
		}

		public AnimationClip Sprite (float time, Sprite sprite)
		{
			return Key (time, go => go.GetComponent<SpriteRenderer> ().sprite = sprite);
		}
	}

	/// <summary>
	/// Plays the clips it was given; the first one is the state it starts in, and starts again
	/// in when its object is activated again. Each frame it advances by deltaTime and runs the
	/// keys it passes, a key at 0 when a state starts.
	/// </summary>
	public class Animator : Behaviour
	{
		List<AnimationClip> Li_Clips = new List<AnimationClip> ();
		AnimationClip Clip_Current;
		float f_Time;
		bool b_Starting;
		Dictionary<string, bool> Dic_Bools = new Dictionary<string, bool> ();

		public void AddClip (AnimationClip clip)
		{
			Li_Clips.Add (clip);
			if (Clip_Current == null) Play (clip.s_State);
		}

		public void Play (string stateName, int layer = -1, float normalizedTime = 0f)
		{
			AnimationClip clip = Li_Clips.Find (c => c.s_State == stateName);
			if (clip == null)
			{
				Debug.LogError ("Animator on " + name + " has no state " + stateName);
				return;
			}
			Clip_Current = clip;
			f_Time = normalizedTime * clip.f_Length;
			b_Starting = true;
		}

		public void SetBool (string name, bool value) { Dic_Bools[name] = value; }

		internal void Restart ()
		{
			if (Li_Clips.Count > 0) Play (Li_Clips[0].s_State);
		}

		internal void Step (float dt)
		{
			if (Clip_Current == null) return;
			float f_From = f_Time;
			float f_To = f_Time + dt;
			bool b_Inclusive = b_Starting;
			b_Starting = false;
			while (true)
			{
				AnimationClip clip = Clip_Current;
				bool b_Ends = f_To >= clip.f_Length && (clip.b_Loop || clip.s_Next != null);
				float f_End = b_Ends ? clip.f_Length : Math.Min (f_To, clip.f_Length);
				foreach (KeyValuePair<float, Action<GameObject>> key in clip.Li_Keys.ToArray ())
				{
					if ((key.Key > f_From || (b_Inclusive && key.Key == f_From)) && key.Key <= f_End)
					{
						try
						{
							key.Value (gameObject);
						}
						catch (Exception ex)
						{
							Host.Report (ex);
						}
					}
				}
				if (!b_Ends || Clip_Current != clip || clip.f_Length <= 0f)
				{
					if (Clip_Current == clip) f_Time = f_End;
					return;
				}
				f_To -= clip.f_Length;
				f_From = 0f;
				b_Inclusive = true;
				if (!clip.b_Loop)
				{
					Clip_Current = Li_Clips.Find (c => c.s_State == clip.s_Next);
					if (Clip_Current == null) return;
				}
				f_Time = 0f;
			}
		}
	}
}
