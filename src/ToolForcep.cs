/*
 * On the first click while its tag isn't "Untagged", brings the tray in, enables its collider and
 * tags every child of forcep_objs "MoveTool".
 */
using UnityEngine;

public class ToolForcep : MonoBehaviour {
	 GameObject pressed_sprite;
	 public GameObject forcep_objs;
	 BottomTray _tray;
	bool isSelected = false;
    void Start()
    {
        pressed_sprite =  gameObject.transform.GetChild(0).gameObject;
		_tray = FindObjectOfType<BottomTray>();
    }
	private void OnMouseDown()
	{
        if (MyConstants.IS_GAME_RUNNING && gameObject.tag != "Untagged" && !isSelected)
        {
            isSelected = true;
			_tray.TrayIn();
			_tray.EnableTrayCollider();

			for (int i = 0; i < forcep_objs.transform.childCount; i++)
			{
				forcep_objs.transform.GetChild(i).tag = "MoveTool";
			}
        }
	}
}
