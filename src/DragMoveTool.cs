using UnityEngine;

/// <summary>
/// Lets the player drag an object that the forceps have made movable (tagged MoveTool); it keeps
/// its depth, so it stays in front of the slots it is dropped on.
/// </summary>
public class DragMoveTool : MonoBehaviour {

	private Vector3 mousePosition;

	void OnMouseDrag ()
	{
		if(MyConstants.IS_GAME_RUNNING && gameObject.tag == "MoveTool")
		{
			mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = new Vector3 (mousePosition.x, mousePosition.y, transform.position.z);
		}
	}
}
