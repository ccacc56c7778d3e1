using UnityEngine;

/// <summary>
/// Plays the part of an animation clip: when it has run for its length, its end event sends the
/// message to the object, as the clip's event would.
/// </summary>
public class HostAnimation : MonoBehaviour
{
	public float length = 1f;
	public string endEvent = "ChangeScene";

	float played;
	bool ended;

	void Update()
	{
		played += Time.deltaTime;
		if (!ended && played >= length)
		{
			ended = true;
			gameObject.SendMessage(endEvent);
		}
	}
}
