using UnityEngine;

/// <summary>
/// Simple script that activates the specified object on click.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	/// <summary>
	/// When false, a click hides the target. A null target does nothing.
	/// </summary>
	public bool state = true;

	void OnClick ()
	{
		if (target != null) NGUITools.SetActive(target, state);
	}
}
