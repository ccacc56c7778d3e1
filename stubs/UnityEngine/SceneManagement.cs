// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes are built in code by the host (EngineHost.RegisterScene).
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal SceneData data;

		public string name => data?.name;
	}

	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame: every object not kept by DontDestroyOnLoad is destroyed and the host's builder for that name runs.</summary>
		public static void LoadScene(string sceneName) => Engine.pendingLoad = sceneName;

		public static Scene GetActiveScene() => new Scene { data = Engine.activeScene };
	}
}
