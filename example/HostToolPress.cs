using UnityEngine;

/// <summary>
/// Plays the event trigger that each surgery tool had in its scene: pressing the tool calls
/// ToolsManager.SelectCurrentTool with it, with the tool-select sound.
/// </summary>
public class HostToolPress : MonoBehaviour
{
	public ToolsManager manager;

	void OnMouseDown()
	{
		SoundController._SC.PlayToolSelect();
		manager.SelectCurrentTool(gameObject);
	}
}
