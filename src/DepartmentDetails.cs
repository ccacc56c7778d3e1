/*
 * Fills the details panel on each enable from the department SelectionManager currently holds,
 * showing its name, status and staff count; CancelButton plays the close sound and hides the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DepartmentDetails : MonoBehaviour {

	public Text name_text , staff_text, status_text , patients_text, earnings_text;

	private Department deptClicked;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable () {
		deptClicked = SelectionManager._selectionManager.Dept;

        name_text.text = deptClicked.DeptName;
        status_text.text = deptClicked.Status;
        staff_text.text = deptClicked.CurrentStaff.ToString();
	}

	public void CancelButton () {
		SoundController._SC.CloseTap();
		gameObject.SetActive(false);
	}

}
