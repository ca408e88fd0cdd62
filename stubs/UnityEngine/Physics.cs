// Stand-in for Unity's engine: Collider, BoxCollider, RaycastHit and Physics.Raycast/RaycastAll.
// A collider is a box of `size` (default 1,1,1) centred on its object's world position.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Any Collider that does not override Size is tested here as a unit box, whatever its
		/// kind.
		/// </summary>
		internal virtual Vector3 Size { get { return Vector3.one; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size { get { return size; } }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			RaycastHit[] all = RaycastAll(origin, direction, distance, layerMask);
			hitInfo = default(RaycastHit);
			if (all.Length == 0) return false;
			hitInfo = all[0];
			foreach (RaycastHit h in all) if (h.distance < hitInfo.distance) hitInfo = h;
			return true;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return hits.ToArray();
			foreach (GameObject g in PlayerLoop.objects)
			{
				if (g.destroyed || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				foreach (Component c in g.components)
				{
					Collider col = c as Collider;
					if (col == null || col.destroyed || !col.enabled) continue;
					float t;
					// The box is axis-aligned and ignores the object's rotation and scale, unlike
					// Unity, which applies both to a collider.
					if (Hit(origin, d, g.transform.position, col.Size, out t) && t <= distance)
					{
						RaycastHit h = new RaycastHit();
						h.collider = col; h.distance = t; h.point = origin + d * t;
						hits.Add(h);
					}
				}
			}
			return hits.ToArray();
		}

		// Slab test. A ray that starts inside the box does not hit it, as in Unity.
		static bool Hit(Vector3 o, Vector3 d, Vector3 centre, Vector3 size, out float t)
		{
			double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				double half = Math.Abs(size[i]) / 2.0, lo = centre[i] - half, hi = centre[i] + half;
				if (Math.Abs(d[i]) < 1e-9)
				{
					if (o[i] < lo || o[i] > hi) return false;
					continue;
				}
				double t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
				if (t1 > t2) { double x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) tmin = t1;
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (tmin < 0) return false;
			t = (float)tmin;
			return true;
		}
	}
}
