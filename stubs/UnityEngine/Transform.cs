// Stand-in for the Unity engine's Transform: the hierarchy, and positions through the parents' positions and scales (rotation is only kept).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Vector3 m_LocalScale = Vector3.one;
		internal Quaternion m_LocalRotation = Quaternion.identity;

		public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
		public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
		public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
		/// <summary>
		/// Gives only the local rotation, whereas Unity's rotation is the world rotation that
		/// combines every parent's rotation.
		/// </summary>
		public Quaternion rotation => m_LocalRotation;

		public Vector3 position
		{
			get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
			set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}

		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

		/// <summary>
		/// Only the transform's position and lossy scale act on the point, with no rotation,
		/// whereas Unity's TransformPoint also rotates the point. So every world position read or
		/// set through parents ignores their rotation.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);

		/// <summary>A zero scale maps to zero, as the engine's safe inverse does.</summary>
		public Vector3 InverseTransformPoint(Vector3 p) => Vector3.Scale(p - position, InverseSafe(lossyScale));

		internal static Vector3 InverseSafe(Vector3 s) => new Vector3(Inv(s.x), Inv(s.y), Inv(s.z));
		static float Inv(float f) => System.Math.Abs(f) > 1e-5f ? 1f / f : 0f;

		public Transform parent { get => m_Parent; set => SetParent(value, true); }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null) t = t.m_Parent;
				return t;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.m_Parent)
				if (ReferenceEquals(t, p)) return true;
			return false;
		}

		internal List<Transform> Siblings => m_Parent != null ? m_Parent.children : m_GameObject.m_Scene?.roots;

		public int GetSiblingIndex() => Siblings?.IndexOf(this) ?? 0;

		public void SetSiblingIndex(int index)
		{
			List<Transform> s = Siblings;
			if (s == null) return;
			s.Remove(this);
			s.Insert(Mathf.Clamp(index, 0, s.Count), this);
		}

		public void SetAsFirstSibling() => SetSiblingIndex(0);

		public void SetParent(Transform p) => SetParent(p, true);

		/// <summary>With worldPositionStays the world position and scale are kept; becoming (in)active in the hierarchy sends OnEnable/OnDisable.</summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_Parent) && (p != null || m_GameObject.m_Scene != null)) return;
			if (p != null && p.IsChildOf(this))
			{
				Engine.LogError("Can't make " + name + " a child of its own child " + p.name + ".");
				return;
			}
			bool was = m_GameObject.activeInHierarchy;
			Vector3 worldPos = position, worldScale = lossyScale;
			SceneData scene = root.m_GameObject.m_Scene ?? Engine.activeScene;
			Detach();
			if (p == null) Engine.AddRoot(this, scene);
			else
			{
				m_Parent = p;
				p.children.Add(this);
			}
			if (worldPositionStays)
			{
				position = worldPos;
				m_LocalScale = p == null ? worldScale : Vector3.Scale(worldScale, InverseSafe(p.lossyScale));
			}
			bool now = m_GameObject.activeInHierarchy;
			if (was != now)
			{
				if (now) Engine.ActivateTree(this);
				else Engine.DeactivateTree(this);
			}
		}

		internal void Detach()
		{
			if (m_Parent != null) m_Parent.children.Remove(this);
			else m_GameObject.m_Scene?.roots.Remove(this);
			m_Parent = null;
			m_GameObject.m_Scene = null;
		}

		/// <summary>Iterates a snapshot, so children may be destroyed or moved inside the loop.</summary>
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
