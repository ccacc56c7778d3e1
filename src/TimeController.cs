using UnityEngine;

/// <summary>
/// Frame time for the game's timers. DataManager.LoadGame puts the seconds spent away into
/// timeAfterLastRun; the first read of deltaTime after a load holds that time for the rest of the
/// frame, so every timer that reads in that frame catches it up, though each reader clears
/// timeAfterLastRun. Later frames add nothing.
/// </summary>
public static class TimeController
{
	public static double timeAfterLastRun;

	static double timeThisFrame;
	static int frame = -1;

	public static float deltaTime
	{
		get
		{
			if (frame != Time.frameCount || timeAfterLastRun != 0)
			{
				frame = Time.frameCount;
				timeThisFrame = timeAfterLastRun;
			}
			return Time.deltaTime + (float)timeThisFrame;
		}
	}
}
