// Stand-in for the Unity engine's rendering types (Renderer, SpriteRenderer, LineRenderer, Sprite, Material, Shader): state only, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled { get => m_Enabled; set => m_Enabled = value; }
		public Material material;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Its positions are kept; a position set out of range is ignored (the engine logs it).</summary>
	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };

		public bool useWorldSpace = true;

		public int positionCount
		{
			get => m_Positions.Length;
			set => Array.Resize(ref m_Positions, Math.Max(0, value));
		}

		public void SetVertexCount(int count) => positionCount = count;
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }

		public void SetPosition(int index, Vector3 position)
		{
			if (index >= 0 && index < m_Positions.Length) m_Positions[index] = position;
		}
	}

	/// <summary>A blank placeholder: only a name and bounds.</summary>
	public class Sprite : Object
	{
		Bounds m_Bounds;

		Sprite() { }

		public Bounds bounds => m_Bounds;

		public static Sprite Create(string name, Vector2 size) => new Sprite { m_Name = name, m_Bounds = new Bounds(Vector3.zero, size) };
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			m_Name = shader != null ? shader.name : "";
		}
	}

	public class Shader : Object
	{
		Shader() { }

		/// <summary>Every name is found.</summary>
		public static Shader Find(string name) => new Shader { m_Name = name };
	}
}
