// Stand-in for the Unity engine's Camera and Screen: an orthographic mapping between screen and world at the camera's position.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
					if (c.m_Enabled && !c.destroyed && c.m_GameObject.activeInHierarchy && c.m_GameObject.tag == "MainCamera") return c;
				return null;
			}
		}

		float UnitsPerPixel => 2f * orthographicSize / Screen.height;

		/// <summary>world = camera + (screen - screen centre) * 2 * orthographicSize / Screen.height; world.z = camera.z + screen.z.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * u, c.y + (p.y - Screen.height / 2f) * u, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			float u = UnitsPerPixel;
			return new Vector3((w.x - c.x) / u + Screen.width / 2f, (w.y - c.y) / u + Screen.height / 2f, w.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}
}
