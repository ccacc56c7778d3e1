using System.Collections;
using UnityEngine;

/// <summary>
/// Moves the surgery from one stage to the next behind a fade, then enables the next tool.
/// </summary>
public class ChangeScene : MonoBehaviour
{
	public GameObject[] stages;

	ToolsManager _toolsManager;

	void Start()
	{
		_toolsManager = FindObjectOfType<ToolsManager>();
	}

	public void SwitchScene(int from, int to, float delay)
	{
		StartCoroutine(SwitchScene_E(from, to, delay));
	}

	IEnumerator SwitchScene_E(int from, int to, float delay)
	{
		yield return new WaitForSeconds(delay);
		Fade._Fade.FadeInFadeOut();

		// The stages change while the screen is dark.
		yield return new WaitForSeconds(1f);
		stages[from].SetActive(false);
		stages[to].SetActive(true);
		_toolsManager.EnableTool();
	}
}
