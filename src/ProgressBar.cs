using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The surgery's progress bar. FillBar brings it in when it is out; BarOut slides it out of view
/// and empties it. Also reached through Invoke.
/// </summary>
public class ProgressBar : MonoBehaviour
{
	public Image fill;
	public float inY;
	public float outY;

	bool isIn = true;

	public void FillBar(float value)
	{
		if (!isIn)
			BarIn();

		fill.fillAmount = value;
	}

	public void BarOut()
	{
		isIn = false;
		fill.fillAmount = 0f;
		iTween.MoveTo(gameObject, iTween.Hash("y", outY, "time", 0.3f, "islocal", true));
	}

	public void BarIn()
	{
		isIn = true;
		iTween.MoveTo(gameObject, iTween.Hash("y", inY, "time", 0.3f, "islocal", true));
	}
}
