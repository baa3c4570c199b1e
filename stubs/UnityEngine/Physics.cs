// Stand-in for Unity's Camera, Physics, BoxCollider and LayerMask: a camera looking straight
// down, and rays against the box colliders of the scene's active objects.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Half the height of the view, in world units.
		/// </summary>
		public float orthographicSize = 5f;

		public static Camera main {
			get { return Object.FindObjectsOfType (typeof(Camera)).FirstOrDefault () as Camera; }
		}

		float UnitsPerPixel { get { return orthographicSize / (Screen.height * 0.5f); } }

		public Ray ScreenPointToRay (Vector3 pos)
		{
			Vector3 eye = transform.position;
			Ray ray;
			ray.origin = new Vector3 (eye.x + (pos.x - Screen.width * 0.5f) * UnitsPerPixel, eye.y, eye.z + (pos.y - Screen.height * 0.5f) * UnitsPerPixel);
			ray.direction = new Vector3 (0f, -1f, 0f);
			return ray;
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3 (Screen.width * 0.5f + (position.x - eye.x) / UnitsPerPixel, Screen.height * 0.5f + (position.z - eye.z) / UnitsPerPixel, eye.y - position.y);
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>
	/// An axis-aligned box around the object's position.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest hit within maxDistance on a collider whose layer is in layerMask.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			hitInfo.distance = float.PositiveInfinity;
			foreach (BoxCollider box in Object.FindObjectsOfType (typeof(BoxCollider))) {
				float distance;
				if ((layerMask & (1 << box.gameObject.layer)) != 0 && Enter (ray, box, out distance) && distance <= maxDistance && distance < hitInfo.distance) {
					hitInfo.distance = distance;
					hitInfo.point = ray.origin + ray.direction * distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Slab test: where the ray enters the box, if it does.
		/// </summary>
		static bool Enter (Ray ray, BoxCollider box, out float distance)
		{
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 c = box.transform.position + box.center;
			float[] lo = { c.x - box.size.x / 2, c.y - box.size.y / 2, c.z - box.size.z / 2 };
			float[] hi = { c.x + box.size.x / 2, c.y + box.size.y / 2, c.z + box.size.z / 2 };
			float near = 0f, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (d [i] == 0f) {
					if (o [i] < lo [i] || o [i] > hi [i]) {
						distance = 0f;
						return false;
					}
				} else {
					float t1 = (lo [i] - o [i]) / d [i], t2 = (hi [i] - o [i]) / d [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
			}
			distance = near;
			return near <= far;
		}
	}

	public static class LayerMask
	{
		/// <summary>
		/// The layers of the project's settings: the builtin Default and the game's own two.
		/// </summary>
		static readonly string[] layers = { "Default", "Board", "Balls" };

		public static int NameToLayer (string layerName)
		{
			return Array.IndexOf (layers, layerName);
		}

		public static int GetMask (params string[] layerNames)
		{
			return layerNames.Sum (n => 1 << NameToLayer (n));
		}
	}
}
