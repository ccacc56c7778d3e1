/*
 * The first click while tagged "MoveTool" starts a hint every 1.1 s and turns on the wound's 2D
 * collider; DisableHint hides the hint and stops the loop.
 */
using UnityEngine;
using System.Collections;

public class ToolScalpel : MonoBehaviour {

	
	GameObject pressed_sprite;
	private Vector3 mousePosition;

	public GameObject hint;
	public GameObject arrow_hint;
	
	private bool isSelected=false;

	public GameObject wound;
	// Use this for initialization
	void Start () {
		pressed_sprite = this.gameObject.transform.GetChild (0).gameObject;
	}
	
	void OnMouseDown ()
	{
		if(MyConstants.IS_GAME_RUNNING)
		{
			if (this.gameObject.tag == "MoveTool" && !isSelected) {
				isSelected = true;
				InvokeRepeating ("ShowHint", 0.1f, 1.1f);

				//Enableling button
				wound.GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}

	public void ShowHint()
	{
		StartCoroutine (ShowHint_E ());
	}

	IEnumerator ShowHint_E()
	{
		hint.SetActive (true);
		arrow_hint.SetActive (true);
		// The arrow slides to local x = 2.5 over 0.6 s; at 0.8 s it is hidden and put back at x =
		// -2.5, leaving 0.3 s before the next repeat.
		iTween.MoveTo (arrow_hint, iTween.Hash ("x", 2.5f, "time", 0.6f, "easetype", iTween.EaseType.easeInOutSine,
		                                       "islocal", true));

		yield return new WaitForSeconds (0.8f);
		arrow_hint.SetActive (false);
		arrow_hint.transform.localPosition = new Vector3 (-2.5f, 0f, 0f);
	}

	public void DisableHint()
	{
		hint.SetActive (false);
		CancelInvoke ();
	}

}
