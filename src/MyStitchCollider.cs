/*
 * Feeds pointer events to MyDrawStitch: pressing here makes this object the stroke's start, and
 * hovering makes it the end candidate until the pointer leaves.
 */
using UnityEngine;

public class MyStitchCollider : MonoBehaviour {
	
	public MyDrawStitch stitchesManager;
	
	void Start () {
		
	}
	
	private void OnMouseDown()
	{
		if (MyConstants.IS_GAME_RUNNING)
		{
			stitchesManager.startCollider = this.gameObject;
			stitchesManager.drawLine = true;
		}
	}

	private void OnMouseEnter()
	{
		if (MyConstants.IS_GAME_RUNNING)
		{
			stitchesManager.canDraw = true;
			stitchesManager.GetEndCollider(this.gameObject);
		}
	}

	private void OnMouseExit()
	{
		if (MyConstants.IS_GAME_RUNNING)
		{
			stitchesManager.canDraw = false;
			stitchesManager.endCollider = null;
		}
	}
}
