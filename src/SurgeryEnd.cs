using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends a surgery and returns to the hospital, where Task.LoadTask completes the surgery task on
/// success.
/// </summary>
public class SurgeryEnd : MonoBehaviour
{
	/// <summary>
	/// "s" is success. The first surgery is recorded as done, so its tool hints are not shown again.
	/// </summary>
	public void GameplayEnd(string result)
	{
		MyConstants.isTaskSuccessful = result == "s";
		MyUtils.SetBool(MyConstants.IS_FIRST_TIME_SURGERY, true);
		StartCoroutine(GameplayEnd_E());
	}

	IEnumerator GameplayEnd_E()
	{
		Fade._Fade.FadeInFadeOut();
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene("operateNow");
	}
}
