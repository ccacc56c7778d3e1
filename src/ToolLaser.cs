/*
 * Once this object is clicked while tagged "MoveTool", gives toolLaser that tag and turns on its
 * 2D collider; after that, every frame keeps toolLaser under the pointer.
 */
using UnityEngine;

public class ToolLaser : MonoBehaviour {

	private bool isSelected = false;
	private Vector3 mousePosition;
	public GameObject toolLaser;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(MyConstants.IS_GAME_RUNNING)
		{
			if(toolLaser.tag=="MoveTool")
			{
				mousePosition = Input.mousePosition;
				mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
				// Only x and y follow the pointer; z stays at 10.
				toolLaser.transform.position = new Vector3 (mousePosition.x, mousePosition.y, 10f);
			}
		}
	}

	void OnMouseDown ()
	{
		if(MyConstants.IS_GAME_RUNNING)
		{
			if (this.gameObject.tag == "MoveTool" && !isSelected) {
				// isSelected makes this one-shot, so later clicks do nothing.
				isSelected = true;

				//Enabled isteractive tool polish
				toolLaser.tag = "MoveTool";
				toolLaser.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}

}
