using UnityEngine;

/// <summary>
/// The tray that slides in from the bottom; bones and the plate are dropped on its child "tray",
/// whose collider starts off. TrayIn and TrayOut are also reached through Invoke.
/// </summary>
public class BottomTray : MonoBehaviour
{
	public GameObject tray;
	public float inY;
	public float outY;

	public void TrayIn()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", inY, "time", 0.5f, "islocal", true));
	}

	public void TrayOut()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", outY, "time", 0.5f, "islocal", true));
	}

	public void EnableTrayCollider()
	{
		tray.GetComponent<BoxCollider2D>().enabled = true;
	}
}
