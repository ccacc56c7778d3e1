using UnityEngine;

/// <summary>
/// Frame time for the game's timers. DataManager.LoadGame puts the seconds spent away into
/// timeAfterLastRun; the first timer that reads deltaTime after a load catches that time up, and
/// each reader clears it.
/// </summary>
public static class TimeController
{
	public static double timeAfterLastRun;

	public static float deltaTime
	{
		get { return Time.deltaTime + (float)timeAfterLastRun; }
	}
}
