// Stand-in for the Unity player around the game: the host's handle on the engine stand-in (scenes, frames, input, save folder).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Application.persistentDataPath; dataPath is SaveFolder + "/Data"; PlayerPrefs.txt lives here.</summary>
		public static string SaveFolder { get; set; }

		public static float FrameLength = 0.05f;

		/// <summary>What EventSystem.RaycastAll reports (null: nothing).</summary>
		public static GameObject PointerOverUI { get; set; }

		/// <summary>Exceptions thrown by the game's messages, invokes, coroutines and events, and the engine's errors, as logged.</summary>
		public static List<string> Errors => Engine.errors;

		/// <summary>The addresses that Application.OpenURL was given.</summary>
		public static List<string> OpenedURLs { get; } = new List<string>();

		/// <summary>Destroys every object (kept ones too), forgets scenes, invokes, coroutines, tweens, input and time; reloads PlayerPrefs from SaveFolder.</summary>
		public static void Reset()
		{
			Engine.Reset();
			PointerOverUI = null;
			OpenedURLs.Clear();
		}

		public static void RegisterScene(string name, Action build) => Engine.builders[name] = build;

		/// <summary>Loads now, as a pending SceneManager.LoadScene would at the end of a frame.</summary>
		public static void LoadScene(string name)
		{
			Engine.pendingLoad = null;
			if (!Engine.LoadNow(name)) throw new ArgumentException("No scene registered as " + name);
		}

		public static void Step(float dt) => Engine.Step(dt);

		/// <summary>The active scene's roots, then the DontDestroyOnLoad roots.</summary>
		public static List<GameObject> Roots()
		{
			var roots = new List<GameObject>();
			foreach (Transform t in Engine.activeScene.roots) roots.Add(t.m_GameObject);
			foreach (Transform t in Engine.keptScene.roots) roots.Add(t.m_GameObject);
			return roots;
		}

		/// <summary>"Root/Child/#2/Leaf": names joined by '/', "#N" the child (or root) at index N; inactive objects too; the first match wins.</summary>
		public static GameObject Find(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			var level = new List<Transform>();
			foreach (GameObject go in Roots()) level.Add(go.m_Transform);
			Transform found = null;
			foreach (string part in path.Split('/'))
			{
				found = null;
				if (part.StartsWith("#") && int.TryParse(part.Substring(1), out int index))
					found = index >= 0 && index < level.Count ? level[index] : null;
				else found = level.Find(t => t.m_GameObject.m_Name == part);
				if (found == null) return null;
				level = found.children;
			}
			return found.m_GameObject;
		}

		/// <summary>Input.mousePosition and GetMouseButton(0) from the next Step on; Down and Up come from the change since the previous frame.</summary>
		public static void SetPointer(Vector2 screenPos, bool held)
		{
			Input.pointer = screenPos;
			Input.held = held;
		}

		public static void SetTouches(params Touch[] touches) => Input.touchList = touches == null ? new Touch[0] : (Touch[])touches.Clone();

		/// <summary>GetKeyDown(key) is true during the next Step only.</summary>
		public static void PressKey(KeyCode key) => Input.pressed.Add(key);
	}
}
