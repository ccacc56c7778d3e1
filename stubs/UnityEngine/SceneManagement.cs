// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes are built in code by the host (EngineHost.RegisterScene).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal SceneData data;

		public string name => data?.name;
		public bool isLoaded => data != null;
		public int rootCount => data?.roots.Count ?? 0;

		public GameObject[] GetRootGameObjects()
		{
			var roots = new List<GameObject>();
			if (data != null)
				foreach (Transform t in data.roots) roots.Add(t.gameObject);
			return roots.ToArray();
		}
	}

	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame: every object not kept by DontDestroyOnLoad is destroyed and the host's builder for that name runs.</summary>
		public static void LoadScene(string sceneName) => Engine.pendingLoad = sceneName;

		public static Scene GetActiveScene() => new Scene { data = Engine.activeScene };
	}
}
