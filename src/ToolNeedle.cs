/*
 * The first click while tagged starts a repeating hint slide, release shows the line renderer
 * object, and DisableHint, called from outside, stops and hides the hints.
 */
using UnityEngine;
using System.Collections;

public class ToolNeedle : MonoBehaviour {

	GameObject pressed_sprite;
	public GameObject lineRenderer;

	public GameObject[] hints;

	private bool isSelected=false;
	// Use this for initialization
	void Start () {
		pressed_sprite = this.gameObject.transform.GetChild (0).gameObject;
	}
	

	void OnMouseDown ()
	{
		if(MyConstants.IS_GAME_RUNNING)
		{
			// Any tag but "Untagged" marks the active tool; isSelected keeps the loop from
			// starting twice.
			if (this.gameObject.tag != "Untagged" && !isSelected) {
				isSelected = true;
				// Every 1.3 s the hints slide for 0.5 s, are hidden at 0.6 s, and then wait 0.7 s.
				// This repeats until DisableHint.
				InvokeRepeating ("ShowHint", 0.1f, 1.3f);
			}
		}
	}

	void OnMouseUp ()
	{
		if(MyConstants.IS_GAME_RUNNING)
		{
			if(this.gameObject.tag != "Untagged")
			{
				lineRenderer.SetActive (true);
			}
		}
	}

	public void ShowHint()
	{
		StartCoroutine (ShowHint_E ());
	}

	IEnumerator ShowHint_E()
	{
		for (int i=0; i<hints.Length; i++) {
			// The parent is switched on too, since a child stays hidden under an inactive parent.
			hints[i].transform.parent.gameObject.SetActive(true);
			hints [i].SetActive (true);
			iTween.MoveTo (hints[i], iTween.Hash ("position", new Vector3 (2f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine,
			                            "islocal", true));
		}

		yield return new WaitForSeconds (0.6f);
		for (int i=0; i<hints.Length; i++) {
			hints [i].SetActive (false);
			// Moving back to x = -2 makes the next slide to x = 2 start from the same spot.
			hints [i].transform.localPosition = new Vector3 (-2f, 0f, 0f);
		}
	}

	public void DisableHint()
	{
		CancelInvoke ();
		for (int i=0; i<hints.Length; i++) {
			hints [i].transform.parent.gameObject.SetActive(false);
		}
	}
}
