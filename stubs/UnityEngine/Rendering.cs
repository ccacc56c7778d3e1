// Stand-in for the Unity engine's rendering types (Renderer, SpriteRenderer, LineRenderer, Sprite, Material, Shader): state only, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled { get => m_Enabled; set => m_Enabled = value; }
		public bool isVisible => m_Enabled && !destroyed && m_GameObject.activeInHierarchy;
		public Material material;
		public Material sharedMaterial { get => material; set => material = value; }
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX, flipY;
	}

	/// <summary>Its positions are kept; a position set out of range is ignored (the engine logs it).</summary>
	public class LineRenderer : Renderer
	{
		Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };

		public bool useWorldSpace = true;
		public float startWidth = 1f, endWidth = 1f;
		public Color startColor = Color.white, endColor = Color.white;

		public int positionCount
		{
			get => m_Positions.Length;
			set => Array.Resize(ref m_Positions, Math.Max(0, value));
		}

		public void SetVertexCount(int count) => positionCount = count;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public Vector3 GetPosition(int index) => m_Positions[index];

		public void SetPosition(int index, Vector3 position)
		{
			if (index >= 0 && index < m_Positions.Length) m_Positions[index] = position;
		}

		public void SetPositions(Vector3[] positions) => m_Positions = (Vector3[])positions.Clone();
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
		public Shader shader;
		public Color color = Color.white;

		Material() { }

		public Material(Shader shader)
		{
			this.shader = shader;
			m_Name = shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			m_Name = source.name;
		}
	}

	public class Shader : Object
	{
		Shader() { }

		/// <summary>Every name is found.</summary>
		public static Shader Find(string name) => new Shader { m_Name = name };
	}
}
