/*
 * Runs a two-stage applicator tool: a click while unselected starts stage tool_no (0 for the
 * applicator, any other value for blood), activating its object and tagging it "MoveTool" so
 * Update pins it to the pointer. A repeating ShowHint plays that stage's hint, and IncreaseToolNo,
 * called by ApplyApplicator, moves to the next stage and allows another click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToolApplicator : MonoBehaviour {

	GameObject pressed_sprite;
	public GameObject Applicator;
	public GameObject Blood;
	public GameObject toolApplicator;
	public GameObject toolBlood;
	bool isSelected = false;
    Vector3 mousePosition;
    float moveSpeed = 0.05f;
    public int tool_no;
    public GameObject app_hint;
    public GameObject blood_hint;
    GameObject hint;

    void Start()
    {
        pressed_sprite =  gameObject.transform.GetChild(0).gameObject;

    }

    private void Update()
    {
        if(MyConstants.IS_GAME_RUNNING){
			
			if(toolApplicator.tag=="MoveTool")
			{
                mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                // Only x and y follow the pointer; depth is fixed at 10.
                toolApplicator.transform.position = new Vector3(mousePosition.x, mousePosition.y, 10);
            }

            if (toolBlood.tag == "MoveTool")
            {
                mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
				toolBlood.transform.position = new Vector3(mousePosition.x, mousePosition.y, 10);
            }
        }
    }

    private void OnMouseDown()
	{
        if (MyConstants.IS_GAME_RUNNING && gameObject.tag != "Untagged" && !isSelected)
        {
            isSelected = true;

            if (tool_no == 0)
            {
                Applicator.SetActive(true);
                toolApplicator.tag = "MoveTool";
                InvokeRepeating("ShowHint", 0.1f, 1.8f);

            }
            else
            {
                Blood.SetActive(true);
                toolBlood.tag = "MoveTool";
                 InvokeRepeating("ShowHint", 0.1f, 1.5f);
            }

        }
	}

	/// <summary>
	/// Called by name through InvokeRepeating here and from ApplyApplicator and CleanBlood, so
	/// renaming it breaks those calls.
	/// </summary>
	public void ShowHint ()
    {
		if(tool_no == 0)
		{
			hint = app_hint;
		}
		else
		{
			hint = blood_hint;
		}
			StartCoroutine(ShowHint_E());
    }


    IEnumerator ShowHint_E()
    {
        hint.SetActive(true);

		if(tool_no==0)
		{
        // Grows the hint's x scale to its y scale over 0.6 s, then after 0.8 s hides it and sets x
        // back to 0 so the next run grows from nothing.
        float hint_scale = hint.transform.localScale.y;

        iTween.ScaleTo(hint, iTween.Hash("x", hint_scale, "time", 0.6f, "easetype", iTween.EaseType.easeInOutSine));
        yield return new WaitForSeconds(0.8f);
        hint.SetActive(false);
        hint.transform.localScale = new Vector3(0, hint_scale, hint_scale);
		}
		else
		{
                    // The blood hint stays active and is faded in and back out instead.
                    iTween.FadeTo(hint,iTween.Hash("alpha", 1, "time", 0.5f));
                    yield return new WaitForSeconds(0.6f);
                    iTween.FadeTo(hint,iTween.Hash("alpha", 0, "time", 0.5f));
		}
    }

    public void IncreaseToolNo()
    {
        tool_no++;
        isSelected = false;
    }
}
