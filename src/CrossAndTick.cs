using UnityEngine;

/// <summary>
/// Shows a tick for a right move or a cross for a wrong one, for a moment, with its sound.
/// </summary>
public class CrossAndTick : MonoBehaviour
{
	public GameObject tick;
	public GameObject cross;

	public void EnableTick()
	{
		SoundController._SC.PlayCorrectMove();
		Show(tick);
	}

	public void EnableCross()
	{
		SoundController._SC.PlayWrongMove();
		Show(cross);
	}

	void Show(GameObject sign)
	{
		CancelInvoke("Hide");
		sign.SetActive(true);
		Invoke("Hide", 1f);
	}

	void Hide()
	{
		tick.SetActive(false);
		cross.SetActive(false);
	}
}
