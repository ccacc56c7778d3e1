/*
 * MonoBehaviour with empty Start and Update; its only working member is a static formatter that
 * turns seconds into a short duration string.
 */
using UnityEngine;

public class Numbers : MonoBehaviour 
{
	void Start () 
	{

	}

	void Update () 
	{

	}

	/// <summary>
	/// Splits the seconds into days, hours, minutes and seconds, then shows only the largest
	/// nonzero unit and the next one, leaving the next one out when it is zero. 90061 gives "1D
	/// 1H", 3600 gives "1H " with a trailing space, and 0 gives "0S".
	/// </summary>
	public static string SecToString(int sec) {
		int counter = sec;

		int days = counter / 86400;
		if (days > 0) {
			counter -= days * 86400;
		}

		int hours = counter / 3600;
		if (hours > 0) {
			counter -= hours * 3600;
		}

		int minutes = counter / 60;
		if (minutes > 0) {
			counter -= minutes * 60;
		}

		int seconds = counter;

		if (days > 0) {
			return days.ToString () + "D " + ((hours != 0) ? hours.ToString () + "H" : string.Empty);
		} else if (hours > 0) {
			return hours.ToString () + "H " + ((minutes != 0) ? minutes.ToString () + "M" : string.Empty);
		} else if (minutes > 0) {
			return minutes.ToString () + "M " + ((seconds != 0) ? seconds.ToString () + "S" : string.Empty);
		} else {
			return seconds.ToString () + "S";
		}
	}
}
