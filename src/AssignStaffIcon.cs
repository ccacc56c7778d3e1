/*
 * Toggles an assign-staff mode, from this button or from a department's alert icon. On entry it
 * shows the pressed sprite, clears the SelectionManager department, sets its isAssignStaff flag
 * and swaps each department's labels for its staff panel. On exit it undoes those steps and moves
 * the camera back. isClicked records the current state, so the next tap takes the other branch.
 */
using UnityEngine;

public class AssignStaffIcon : MonoBehaviour {
	public bool isClicked;
	public GameObject pressed_sprite;
	public GameObject TaskIcon;
	public GameObject DoctorIcon;
	public GameObject StoreIcon;

	// Use this for initialization
	void Start () {
	
	}

	public void AssignStaffToDepartment()
	{
		SoundController._SC.ButtonTap ();
		if (!isClicked) {
			//Enable Pressed Sprite
			pressed_sprite.SetActive (true);
			//Change Selection State to Assign Staff
			SelectionManager._selectionManager.Dept = null;
			SelectionManager._selectionManager.isAssignStaff = true;
			//Change State of button
			isClicked = true;
			//Show UI part
			OpenDeptUI ();
		} else {
			//Disable Pressed Sprite
			pressed_sprite.SetActive (false);
			//Change Camera view
			SelectionManager._selectionManager.ReturnCameraToDefaultPosition ();
			//Change Selection State to default
			SelectionManager._selectionManager.isAssignStaff = false;
			SelectionManager._selectionManager.Dept = null;
			//Change State of button
			isClicked = false;
			//Hide UI part
			CloseDeptUI();
		}
	}

	void OpenDeptUI()
	{
		TaskIcon.SetActive (false);
		DoctorIcon.SetActive (false);
		StoreIcon.SetActive (false);
		foreach (Department _dept in DataTypes._dataTypes.depts) {
			_dept.GeneralInformationPanel.SetActive (false);
			_dept.constructionTimerText.enabled = false;
			// Only active departments hide the alert icon's parent and show their staff panel;
			// inactive ones just lose the general panel and timer.
			if (_dept.IsActive == true) {
				_dept.alertIcon.transform.parent.gameObject.SetActive (false);
				_dept.currentStaffPanel.SetActive (true);
			}
		}
	}

	void CloseDeptUI()
	{
		TaskIcon.SetActive (true);
		DoctorIcon.SetActive (true);
		StoreIcon.SetActive (true);
		// Closing restores every department, active or not, and also hides any available-staff
		// list opened from a holder.
		foreach (Department _dept in DataTypes._dataTypes.depts) {
			_dept.constructionTimerText.enabled = true;
			_dept.currentStaffPanel.SetActive (false);
			_dept.availableStaffPanel.SetActive (false);
			_dept.alertIcon.transform.parent.gameObject.SetActive (true);
		}
	}

	public void TapAlertIcon(Department dept)
	{
		// Enters the same mode as a first button tap, without the sound, but zooms on the given
		// department; ZoomOnDepartment also makes it the selected Dept.
		pressed_sprite.SetActive (true);
		OpenDeptUI ();
		SelectionManager._selectionManager.isAssignStaff = true;
		SelectionManager._selectionManager.ZoomOnDepartment (dept);
		isClicked = true;
	}
}
