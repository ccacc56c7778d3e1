using UnityEngine;

/// <summary>
/// Plays the event trigger that each surgery tool had in its scene: pressing the current tool (the one
/// tagged MoveTool) presses it through ToolsManager.SelectCurrentTool, with its sound; when its step is
/// over (the manager has untagged it), UnselectCurrentTool releases it. Every step enables the next tool
/// itself, so the EnableTool that UnselectCurrentTool schedules is cancelled: one tool per finished step.
/// </summary>
public class HostToolPress : MonoBehaviour
{
	public ToolsManager manager;

	void OnMouseDown()
	{
		if (gameObject.tag == "MoveTool" && manager.selectedTool != gameObject)
		{
			SoundController._SC.PlayToolSelect();
			manager.SelectCurrentTool(gameObject);
		}
	}

	void LateUpdate()
	{
		if (manager.selectedTool == gameObject && gameObject.tag != "MoveTool")
		{
			manager.UnselectCurrentTool();
			manager.CancelInvoke("EnableTool");
		}
	}
}
