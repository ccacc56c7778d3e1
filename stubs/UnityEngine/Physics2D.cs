// Stand-in for the Unity engine's 2D physics: box and edge colliders, Linecast, trigger messages and the OnMouse messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		internal bool Live => m_Enabled && !destroyed && m_GameObject.activeInHierarchy;
	}

	/// <summary>Its world box: centre at position + offset * scale, size * |lossyScale|.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal void WorldBox(out Vector2 min, out Vector2 max)
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			var centre = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
			var half = new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f);
			min = centre - half;
			max = centre + half;
		}
	}

	/// <summary>Its points are in local space; the world segments go through the transform's position and scale.</summary>
	public class EdgeCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

		internal Vector2[] WorldPoints()
		{
			var w = new Vector2[points.Length];
			for (int i = 0; i < points.Length; i++) w[i] = transform.TransformPoint(points[i] + offset);
			return w;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		static Dictionary<long, (Collider2D a, Collider2D b)> touching = new Dictionary<long, (Collider2D, Collider2D)>();
		static GameObject hover, pressed;

		/// <summary>The enabled collider of an active object that the segment crosses nearest to start (0 when start is inside a box).</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
		{
			var hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (Collider2D c in Engine.colliders)
			{
				if (!c.Live) continue;
				float t = float.MaxValue;
				if (c is BoxCollider2D box)
				{
					box.WorldBox(out Vector2 min, out Vector2 max);
					if (Clip(start, end, min, max, out float enter)) t = enter;
				}
				else if (c is EdgeCollider2D edge)
				{
					Vector2[] p = edge.WorldPoints();
					for (int i = 0; i + 1 < p.Length; i++)
						if (Cross(start, end, p[i], p[i + 1], out float at) && at < t) t = at;
				}
				if (t < best)
				{
					best = t;
					hit.collider = c;
				}
			}
			if (hit.collider != null)
			{
				hit.point = start + (end - start) * best;
			}
			return hit;
		}

		/// <summary>Liang-Barsky: where the segment a-b enters the box, as a fraction of its length.</summary>
		static bool Clip(Vector2 a, Vector2 b, Vector2 min, Vector2 max, out float enter)
		{
			float t0 = 0f, t1 = 1f, dx = b.x - a.x, dy = b.y - a.y;
			bool ok = Side(-dx, a.x - min.x, ref t0, ref t1) && Side(dx, max.x - a.x, ref t0, ref t1)
				&& Side(-dy, a.y - min.y, ref t0, ref t1) && Side(dy, max.y - a.y, ref t0, ref t1);
			enter = t0;
			return ok;
		}

		static bool Side(float p, float q, ref float t0, ref float t1)
		{
			if (p == 0f) return q >= 0f;
			float r = q / p;
			if (p < 0f)
			{
				if (r > t1) return false;
				if (r > t0) t0 = r;
			}
			else
			{
				if (r < t0) return false;
				if (r < t1) t1 = r;
			}
			return true;
		}

		/// <summary>Whether segments a-b and c-d cross, and where along a-b.</summary>
		static bool Cross(Vector2 a, Vector2 b, Vector2 c, Vector2 d, out float t)
		{
			Vector2 r = b - a, s = d - c;
			float den = r.x * s.y - r.y * s.x;
			t = 0f;
			if (Math.Abs(den) < 1e-12f) return false;
			Vector2 ac = c - a;
			t = (ac.x * s.y - ac.y * s.x) / den;
			float u = (ac.x * r.y - ac.y * r.x) / den;
			return t >= 0f && t <= 1f && u >= 0f && u <= 1f;
		}

		/// <summary>A live collider's world shape: its box, or its edge points with their bounds.</summary>
		struct Shape
		{
			public Collider2D collider;
			public Vector2[] points;
			public Vector2 min, max;

			public Shape(Collider2D c)
			{
				collider = c;
				points = null;
				if (c is BoxCollider2D box)
				{
					box.WorldBox(out min, out max);
					return;
				}
				points = ((EdgeCollider2D)c).WorldPoints();
				min = max = points.Length > 0 ? points[0] : Vector2.zero;
				foreach (Vector2 p in points)
				{
					min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
					max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
				}
			}
		}

		static bool Overlap(in Shape a, in Shape b)
		{
			if (a.min.x > b.max.x || b.min.x > a.max.x || a.min.y > b.max.y || b.min.y > a.max.y) return false;
			if (a.points == null && b.points == null) return true;
			if (a.points != null && b.points != null) return false;
			Shape edge = a.points != null ? a : b, box = a.points != null ? b : a;
			for (int i = 0; i + 1 < edge.points.Length; i++)
				if (Clip(edge.points[i], edge.points[i + 1], box.min, box.max, out _)) return true;
			return false;
		}

		/// <summary>Enter the first frame two live colliders of different objects overlap, Stay on later frames, Exit once they no longer do (also when one is disabled or deactivated).</summary>
		internal static void SendTriggerMessages()
		{
			var live = new List<Shape>();
			foreach (Collider2D c in Engine.colliders)
				if (c.Live && (c is BoxCollider2D || c is EdgeCollider2D)) live.Add(new Shape(c));
			var now = new Dictionary<long, (Collider2D, Collider2D)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider2D a = live[i].collider, b = live[j].collider;
					if (ReferenceEquals(a.m_GameObject, b.m_GameObject) || !Overlap(live[i], live[j])) continue;
					int ia = a.GetInstanceID(), ib = b.GetInstanceID();
					now[ia < ib ? ((long)ia << 32) | (uint)ib : ((long)ib << 32) | (uint)ia] = (a, b);
				}
			Dictionary<long, (Collider2D a, Collider2D b)> before = touching;
			touching = now;
			foreach (var kv in before)
				if (!now.ContainsKey(kv.Key)) SendPair("OnTriggerExit2D", kv.Value.a, kv.Value.b);
			foreach (var kv in now)
				SendPair(before.ContainsKey(kv.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D", kv.Value.Item1, kv.Value.Item2);
		}

		static void SendPair(string message, Collider2D a, Collider2D b)
		{
			if (!Object.Alive(a) || !Object.Alive(b)) return;
			Engine.Send(a.m_GameObject, message, b, true);
			Engine.Send(b.m_GameObject, message, a, true);
		}

		/// <summary>
		/// The object under the pointer has a live BoxCollider2D containing the pointer's world point (Camera.main), nearest
		/// the camera (smallest world z; on a tie the later created). Down goes to it; Drag, Up and UpAsButton to the pressed one.
		/// </summary>
		internal static void SendPointerMessages()
		{
			GameObject hit = UnderPointer();
			if (Input.GetMouseButtonDown(0))
			{
				pressed = hit;
				if (hit != null) Engine.Send(hit, "OnMouseDown", null, false);
			}
			else if (!Input.GetMouseButton(0))
			{
				GameObject was = pressed;
				pressed = null;
				if (was != null)
				{
					if (was == hit) Engine.Send(was, "OnMouseUpAsButton", null, false);
					Engine.Send(was, "OnMouseUp", null, false);
				}
			}
			else if (pressed != null) Engine.Send(pressed, "OnMouseDrag", null, false);

			if (hit != hover)
			{
				if (hover != null) Engine.Send(hover, "OnMouseExit", null, false);
				if (hit != null) Engine.Send(hit, "OnMouseEnter", null, false);
			}
			hover = hit;
		}

		static GameObject UnderPointer()
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			Vector3 w = cam.ScreenToWorldPoint(Input.mousePosition);
			BoxCollider2D best = null;
			float bestZ = float.MaxValue;
			foreach (Collider2D c in Engine.colliders)
			{
				if (!(c is BoxCollider2D box) || !box.Live) continue;
				box.WorldBox(out Vector2 min, out Vector2 max);
				if (w.x < min.x || w.x > max.x || w.y < min.y || w.y > max.y) continue;
				float z = box.transform.position.z;
				if (z <= bestZ)
				{
					best = box;
					bestZ = z;
				}
			}
			return best != null ? best.m_GameObject : null;
		}

		internal static void Reset()
		{
			touching.Clear();
			hover = pressed = null;
		}
	}
}
