/*
 * A staff slot on a task: AssignHolder fills it by staff id, or empties it when given 0. Tapping
 * an empty slot opens the available-staff list, and tapping a filled one toggles tick and cross
 * buttons beside it. Taps only work while TaskManager's selected task has status 0. Once
 * hasTaskStarted is set, Update shows the assigned staff member's energy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Task_CurrentStaff : MonoBehaviour 
{
	public int holderNo;
	public bool IsAssigned;
	public bool hasTaskStarted;
	public Staff assignedStaff;
	public Image assignedStaff_GO;

	public GameObject holderOptions;
	/// <summary>
	/// True while tick and cross are spread out; each tap on a filled slot flips it through
	/// EnableButtons or DisableButtons.
	/// </summary>
	bool isHolderClicked;

	GameObject tick;
	GameObject cross;

	Text staffEnergyText;
	Image staffEnergyBar;

	void Start() 
	{
		tick = holderOptions.transform.GetChild (0).gameObject;
		cross = holderOptions.transform.GetChild (1).gameObject;

		staffEnergyText = assignedStaff_GO.transform.GetChild (0).transform.GetChild (0).GetComponent<Text>();
		staffEnergyBar = assignedStaff_GO.transform.GetChild (1).GetComponent<Image>();
	}

	/// <summary>
	/// A staff_no of 0 empties the slot: the slot image shows, and the staff picture and its parent
	/// hide. Any other number looks up that staff member and shows their picture at native size
	/// instead.
	/// </summary>
	public void AssignHolder(int staff_no) 
	{
		if (staff_no != 0) {
			assignedStaff = DataTypes._dataTypes.GetStaff (staff_no);
			IsAssigned = true;

			gameObject.GetComponent<Image>().enabled = false;

			assignedStaff_GO.enabled = true;
			assignedStaff_GO.sprite = assignedStaff.staffPicture_holder;
			assignedStaff_GO.SetNativeSize ();
			assignedStaff_GO.transform.parent.gameObject.SetActive (true);
		} else {
			IsAssigned = false;

			if (assignedStaff != null) {
				assignedStaff = null;
			}

			gameObject.GetComponent<Image> ().enabled = true;

			assignedStaff_GO.sprite = null;
			assignedStaff_GO.enabled = false;
			assignedStaff_GO.transform.parent.gameObject.SetActive (false);
		}
	}

    /// <summary>
    /// On a filled slot, the first tap moves the other holders away and spreads this slot's
    /// buttons. The next tap moves the holders back and hides the buttons.
    /// </summary>
    public void TapStaffHolder() 
	{
		if (TaskManager._taskManager.SelectedTask.Status == 0) {
			if (!IsAssigned) {
				TaskManager._taskManager.TapHolder (this.gameObject);
				TaskManager._taskManager.ShowAvailableStaff ();
			} else {
				if (!isHolderClicked) {
					TaskManager._taskManager.MoveHoldersAway ();
					TaskManager._taskManager.DisableHolderButtons ();
					TaskManager._taskManager.TapHolder (gameObject);
					StartCoroutine (EnableButtons ());
				} else {
					TaskManager._taskManager.MoveHoldersBack ();
					TaskManager._taskManager.TapHolder (gameObject);
					StartCoroutine (DisableButtons ());
				}
			}
		}
    }

	/// <summary>
	/// Slides tick to local x -105 and cross to 105 over 0.3 s, and activates both after 0.1 s.
	/// </summary>
	IEnumerator EnableButtons() 
	{
		isHolderClicked = true;

		iTween.MoveTo (tick, iTween.Hash (
			"x", -105,
			"time", 0.3f,
			"islocal", true
		));

		iTween.MoveTo (cross, iTween.Hash (
			"x", 105,
			"time", 0.3f,
			"islocal", true
		));

		yield return new WaitForSeconds (0.1f);

		tick.SetActive (true);
		cross.SetActive (true);
	}

	IEnumerator DisableButtons() 
	{
		isHolderClicked = false;

		iTween.MoveTo (tick, iTween.Hash (
			"x", 0,
			"time", 0.3f,
			"islocal", true
		));

		iTween.MoveTo (cross, iTween.Hash (
			"x", 0,
			"time", 0.3f,
			"islocal", true
		));

		yield return new WaitForSeconds (0.1f);

		tick.SetActive (false);
		cross.SetActive (false);
	}

	/// <summary>
	/// Refreshes only while energy is above 0, so the display keeps its last value once energy runs
	/// out. Below a quarter fill the bar turns red; otherwise it is white.
	/// </summary>
	void Update() 
	{
		if (hasTaskStarted && assignedStaff.Energy > 0) {
			staffEnergyText.text = assignedStaff.Energy + "/" + assignedStaff.TotalEnergy;
			staffEnergyBar.fillAmount = assignedStaff.Energy / assignedStaff.TotalEnergy;

			if (staffEnergyBar.fillAmount < 0.25f) {
				staffEnergyBar.color = new Color (200f, 0, 0, 255f);
			} else {
				staffEnergyBar.color = Vector4.one;
			}
		}
    }
}
