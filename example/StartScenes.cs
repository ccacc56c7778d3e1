using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes before the hospital: "Splash", which holds the kept SoundController and Fade, and
/// "MainMenu". Each moves on when its animation ends.
/// </summary>
public static class StartScenes
{
	public static void BuildSplash()
	{
		Camera();

		GameObject splash = Kit.Obj("SplashManager");
		Kit.Add<SplashManager>(splash);
		Kit.Add<HostAnimation>(splash).length = 2f;

		// One AudioSource child per sound, named after its field: SoundController/MainMenuBG, ...
		GameObject sound = Kit.Obj("SoundController");
		SoundController sc = Kit.Add<SoundController>(sound);
		foreach (FieldInfo f in typeof(SoundController).GetFields())
		{
			if (f.FieldType == typeof(AudioSource))
				f.SetValue(sc, Kit.Audio(f.Name.TrimStart('_'), sound));
		}

		GameObject fade = Kit.Obj("Fade");
		Kit.Add<Image>(fade);
		Kit.Add<Fade>(fade);
	}

	public static void BuildMainMenu()
	{
		Camera();

		GameObject menu = Kit.Obj("MainMenu");
		Kit.Add<Animator>(menu);
		Kit.Add<MainMenu>(menu);
		Kit.Add<HostAnimation>(menu).length = 1f;
	}

	/// <summary>The main camera, tagged MainCamera, 5 world units from the centre to the top edge.</summary>
	public static Camera Camera(float z = -10f)
	{
		GameObject go = Kit.Obj("MainCamera", null, 0f, 0f, z);
		go.tag = "MainCamera";
		Camera cam = Kit.Add<Camera>(go);
		cam.orthographicSize = 5f;
		return cam;
	}
}
