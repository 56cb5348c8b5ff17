// Stands in for the Unity engine: the orthographic camera, 2D box colliders with their trigger
// messages, raycasts and layer masks. Boxes are not rotated or scaled.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3 (p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
		}

		public Vector3 WorldToViewportPoint (Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3 ((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2f * orthographicSize) + 0.5f, w.z - p.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s)
		{
			return ViewportToWorldPoint (new Vector3 (s.x / Screen.width, s.y / Screen.height, s.z));
		}

		public Ray ScreenPointToRay (Vector3 s) { return new Ray (ScreenToWorldPoint (s), transform.forward); }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask m) { return m.value; }
		public static implicit operator LayerMask (int i) { return new LayerMask { value = i }; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);

		internal Vector2 Min { get { return (Vector2)transform.position - size / 2f; } }
		internal Vector2 Max { get { return (Vector2)transform.position + size / 2f; } }

		internal bool Contains (Vector2 p) { return p.x >= Min.x && p.x <= Max.x && p.y >= Min.y && p.y <= Max.y; }

		internal bool Overlaps (BoxCollider2D o)
		{
			return Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics2D
	{
		static readonly bool[,] b_Ignored = new bool[32, 32];
		internal static HashSet<(BoxCollider2D, BoxCollider2D)> Li_Touching = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore = true)
		{
			b_Ignored[layer1, layer2] = ignore;
			b_Ignored[layer2, layer1] = ignore;
		}

		/// <summary>
		/// Hits the first active collider in the mask that holds the origin.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			// Direction and distance are ignored: only a box holding the origin counts, and the
			// first in component order wins. Unity instead follows the ray and returns the nearest
			// hit.
			BoxCollider2D hit = Active ().FirstOrDefault (c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Contains (origin));
			return new RaycastHit2D { collider = hit };
		}

		static List<BoxCollider2D> Active ()
		{
			return Host.Li_Components.OfType<BoxCollider2D> ().Where (c => c.enabled && c.gameObject.activeInHierarchy).ToList ();
		}

		/// <summary>
		/// Two colliders whose layers meet get OnTriggerEnter2D as they start to overlap and
		/// OnTriggerExit2D as they part, each with the other.
		/// </summary>
		internal static void Step ()
		{
			List<BoxCollider2D> Li_Active = Active ();
			HashSet<(BoxCollider2D, BoxCollider2D)> Li_Now = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
			for (int i = 0; i < Li_Active.Count; i++)
			{
				for (int j = i + 1; j < Li_Active.Count; j++)
				{
					BoxCollider2D a = Li_Active[i], b = Li_Active[j];
					// Any overlapping pair counts, while Unity sends trigger messages only when
					// one collider is a trigger and one of them has a Rigidbody2D. No
					// OnTriggerStay2D is sent here.
					if (!b_Ignored[a.gameObject.layer, b.gameObject.layer] && a.Overlaps (b)) Li_Now.Add ((a, b));
				}
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in Li_Now.Where (p => !Li_Touching.Contains (p)).ToList ())
			{
				Send (a, b, "OnTriggerEnter2D");
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in Li_Touching.Where (p => !Li_Now.Contains (p)).ToList ())
			{
				Send (a, b, "OnTriggerExit2D");
			}
			Li_Touching = Li_Now;
		}

		static void Send (BoxCollider2D a, BoxCollider2D b, string s_Message)
		{
			if (a.gameObject.activeInHierarchy) a.gameObject.SendMessage (s_Message, b, SendMessageOptions.DontRequireReceiver);
			if (b.gameObject.activeInHierarchy) b.gameObject.SendMessage (s_Message, a, SendMessageOptions.DontRequireReceiver);
		}
	}

	public struct Ray
	{
		/// <summary>
		/// Keeps neither argument, unlike Unity's Ray, which stores its origin and direction.
		/// </summary>
		public Ray (Vector3 origin, Vector3 direction)
		{
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	/// <summary>
	/// This stand-in has no 3D colliders, so a ray hits nothing.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			return false;
		}
	}
}
