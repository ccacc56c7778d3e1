/*
 * Acts as the hub for the department view. It holds the selected department in Dept, moves the
 * camera and opens popups. It also runs the staff-holder flow: tapping an empty holder opens the
 * available-staff list, and tapping a filled one reveals tick and cross buttons. Assigning or
 * unassigning staff updates the department's slot IDs and the staff member's state, then saves
 * through DataManager. DeptStaffHolder, HolderStaff, HolderDoneButton and isHolderClicked carry
 * state between taps, so the assign, unassign and details calls depend on the matching holder tap
 * coming first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectionManager : MonoBehaviour {
	public static SelectionManager _selectionManager;
	public GameObject StaffDetailsPopup;
	public GameObject DeptDetailsPopup;
	public GameObject DeptUpgradePopup;
	public GameObject SpeedupPopup;
	public GameObject StaffCollectionPopup;
	public GameObject StorePopup;
	public GameObject buyStaffPopup;
	public NewStaffPopup _newStaffScript;
	//Determine if assign staff has been clicked or not
	public bool isAssignStaff;
	//Hold Last Department's DeptUI Panel
	public Department Dept;
	//Department Staff PAnel Parents
	private GameObject DeptStaffPanel;
	/// <summary>
	/// General panel last shown through ShowDepartmentGeneralPanel.
	/// </summary>
	private GameObject DeptGeneralPanel;
	//Dept's Staff Holder
	private Dept_StaffHolder DeptStaffHolder;
	//Dept's StaffPanel Controller
	private GameObject currentAvailablePanel;

	/// <summary>
	/// Child 2 of the opened holder; its children 0 and 1 are the tick and cross buttons.
	/// </summary>
	private GameObject HolderDoneButton;
	/// <summary>
	/// True while a filled holder has its tick and cross buttons out.
	/// </summary>
	private bool isHolderClicked = false;
	/// <summary>
	/// Staff in the holder that was opened; UnAssignStaffFromDeptHolder clears this staff member
	/// from the department.
	/// </summary>
	private Staff HolderStaff;
	//MainCamera
	public GameObject myCamera;
	//For StaffDetailsPopup
	public Staff staffDetailedInfo;
	//For BuyStaffPopup
	public Staff_StaffCollection _buyStaff;
	void Awake()
	{
		_selectionManager = this;
	}

	void Start()
	{
		SoundController._SC.PlayMainMenuMusic ();
	}

	public void ConstructDept (Department _dept)
	{
		//Change Department UI to show being constructed
		_dept.IsConstructing = true;
		_dept.constructionTimerText.enabled = true;
		//ZOOM INN
		iTween.MoveTo (myCamera , iTween.Hash
			(
				//Zoom to specific pos
				"position",new Vector3(_dept.cameraZoomPos.x, _dept.cameraZoomPos.y, 25),
				"time",1f,
				"islocal" , true,
				"delay" , 1
				));
		// The camera move above starts after a 1 s delay at a fixed z of 25, while the new
		// construction state is saved at once.
		DataManager._dataManager.SaveGame ();
	}

	public void ZoomOnDepartment(Department deptClicked)
	{
		//Assign the last clicked department
		Dept = deptClicked;
		// Dept is set first because this hides the UI of every department except Dept.
		CloseOtherDeptUI ();
		Vector3 camPos = Dept.cameraZoomPos;
		//Zoom to this department
		iTween.MoveTo (myCamera , iTween.Hash
			(
				//Zoom to specific pos
				"position",new Vector3(camPos.x,camPos.y, 25),
				"time",1f,
				"islocal" , true
				));
		DeptStaffPanel = Dept.currentStaffPanel;
		DeptStaffPanel.SetActive (true);
	}

	#region showDepartmentUI
	public void ShowDepartmentGeneralPanel(Department this_dept , GameObject generalPanel)
	{
		// When the department changes, the old Dept's UI is disabled and then enabled before Dept
		// moves on, so both calls act on the old department.
		if (this_dept != Dept) {
			DisablePrevDeptPanel ();
			EnablePrevDeptUI ();
			Dept = this_dept;
		}
		DeptGeneralPanel = generalPanel;
		DeptGeneralPanel.SetActive (true);
	}

	public void ShowDepartmentCurrentStaff(Department dept , GameObject staffPanel)
	{
		if (dept != Dept) {
			DisablePrevDeptPanel ();
			EnablePrevDeptUI ();
			Dept = dept;
		}
		DeptStaffPanel = staffPanel;
		DeptStaffPanel.SetActive (true);
	}
	#endregion

	#region Staff Holder Button Functions
	public void TapDeptStaffHolder(GameObject holder)
	{
		print ("Tapping on Dept Staff Holder");
		// Three cases: an empty holder opens the available-staff list; a filled holder with no
		// buttons out shows its tick and cross; tapping that same holder again hides them. A
		// different filled holder tapped while buttons are out is ignored.
		if (Dept != null) {
			if (holder.GetComponent<Dept_StaffHolder> ().IsAssigned == false) {
				currentAvailablePanel = Dept.availableStaffPanel;
				currentAvailablePanel.SetActive (true);
	
				DeptStaffHolder = holder.GetComponent<Dept_StaffHolder>();
				// DisableHolderButtons works on HolderDoneButton, which still points at the holder
				// opened earlier, so that holder's buttons retract, not the empty one just tapped.
				if (isHolderClicked == true) {
					StartCoroutine (DisableHolderButtons ());
					isHolderClicked = false;
				}
			}
			else if (isHolderClicked == false) {
				DeptStaffHolder = holder.GetComponent<Dept_StaffHolder> ();
				HolderStaff = DeptStaffHolder.assignedStaff;
				isHolderClicked = true;
				if (currentAvailablePanel != null) {
					currentAvailablePanel.SetActive (false);
				}
				HolderDoneButton = DeptStaffHolder.gameObject.transform.GetChild (2).gameObject;
				StartCoroutine (EnableHolderButtons ());
			}
			else if(holder == DeptStaffHolder.gameObject){
				StartCoroutine (DisableHolderButtons ());
				isHolderClicked = false;
			}	
		}
	}

	//When assigning a new staff
	public void AssignStaffToDepartmentHolder(Staff staff)
	{
		//Change Department Staff
		Dept.CurrentStaff += 1;
		// Relies on DeptStaffHolder and currentAvailablePanel from a prior tap on an empty holder.
		// HolderNo 1 to 3 picks the slot; any other number changes the count but fills no slot.
		Dept.IsStaffEnergyZero = false;
		if (DeptStaffHolder.HolderNo == 1) {
			Dept.StaffID_H1 = staff.StaffID;
		}
		if (DeptStaffHolder.HolderNo == 2) {
			Dept.StaffID_H2 = staff.StaffID;
		}
		if (DeptStaffHolder.HolderNo == 3) {
			Dept.StaffID_H3 = staff.StaffID;
		}
		//Close the Available Staff List
		currentAvailablePanel.SetActive (false);
		//Change Staff State
		staff.IsAssigned = true;
		staff.CurrDeptID = Dept.DeptID;
		//If department is working on a task then change the staff state to working
		if (Dept.taskId != 0) {
			Task _task = DataTypes._dataTypes.GetTask (Dept.taskId);
			// A task with status 2 is left alone; any other status of the department's task
			// becomes working once staff is added.
			if (_task != null && _task.Status != 2) {
				_task.ChangeStatus (TaskState.working);
			}
		}
		DataManager._dataManager.SaveGame ();
	}

	// When the deassigning the old staff
	public void UnAssignStaffFromDeptHolder()
	{
		// Uses HolderStaff and DeptStaffHolder from the tap that opened a filled holder; the slot
		// ID and the staff member's department both go back to 0.
		SoundController._SC.UnassignStaff ();
		isHolderClicked = false;
		//Change Department for staff
		Dept.IsStaffEnergyZero = false;
		Dept.CurrentStaff -= 1;
		print (DeptStaffHolder.HolderNo);
		if (DeptStaffHolder.HolderNo == 1) {
			Dept.StaffID_H1 = 0;
		}
		if (DeptStaffHolder.HolderNo == 2) {
			Dept.StaffID_H2 = 0;
		}
		if (DeptStaffHolder.HolderNo == 3) {
			Dept.StaffID_H3 = 0;
		}
		//Change Staff State
		HolderStaff.IsAssigned = false;
		HolderStaff.CurrDeptID = 0;
		StartCoroutine (DisableHolderButtons ());
		DataManager._dataManager.SaveGame ();
	}

	//Staff Details Popup
	public void OpenStaffDetails()
	{
		isHolderClicked = false;
		staffDetailedInfo = DeptStaffHolder.assignedStaff;
		StaffDetailsPopup.SetActive (true);
		StartCoroutine (DisableHolderButtons ());
	}

	#region Animations
	IEnumerator EnableHolderButtons()
	{
		// Holders 0 and 2 spread to x ±200 and the buttons to ±100; the buttons become visible 0.1
		// s in, while still moving.
		iTween.MoveTo (DeptStaffPanel.transform.GetChild (0).gameObject , iTween.Hash
			(
				"x" , -200f,
				"time", 0.3f,
				"islocal", true
				));
		iTween.MoveTo (DeptStaffPanel.transform.GetChild (2).gameObject , iTween.Hash
			(
				"x" , 200f,
				"time", 0.3f,
				"islocal", true
				));
		GameObject tick = HolderDoneButton.transform.GetChild (0).gameObject;
		GameObject cross = HolderDoneButton.transform.GetChild (1).gameObject;
		iTween.MoveTo (tick , iTween.Hash
			(
				"x" , -100f,
				"time", 0.3f,
				"islocal", true
				));
		iTween.MoveTo (cross , iTween.Hash
			(
				"x" , 100,
				"time", 0.3f,
				"islocal", true
				));
		yield return new WaitForSeconds (0.1f);
		tick.SetActive (true);
		cross.SetActive (true);
	}

	IEnumerator DisableHolderButtons()
	{
		// Reverses EnableHolderButtons: the buttons slide to 0 and hide after 0.1 s, then the
		// holders return to a resting x of ±135.
		yield return new WaitForSeconds (0.1f);
		GameObject tick = HolderDoneButton.transform.GetChild (0).gameObject;
		GameObject cross = HolderDoneButton.transform.GetChild (1).gameObject;
		iTween.MoveTo (tick , iTween.Hash
			(
				"x" , 0,
				"time", 0.3f,
				"islocal", true
				));
		iTween.MoveTo (cross , iTween.Hash
			(
				"x" , 0,
				"time", 0.3f,
				"islocal", true
				));
		yield return new WaitForSeconds (0.1f);
		tick.SetActive (false);
		cross.SetActive (false);
		iTween.MoveTo (DeptStaffPanel.transform.GetChild (0).gameObject , iTween.Hash
			(
				"x" , -135f,
				"time", 0.3f,
				"islocal", true
				));
		iTween.MoveTo (DeptStaffPanel.transform.GetChild (2).gameObject , iTween.Hash
			(
				"x" , 135f,
				"time", 0.3f,
				"islocal", true
				));
	}
	#endregion
	#endregion

	#region Dept Info Popup
	//Department Details Popups
	public void ShowDepartmentInformation()
	{
		DeptDetailsPopup.SetActive (true);
	}
	//Upgrade Popup
	public void ShowDepartmentUpgrade()
	{
		DeptUpgradePopup.SetActive (true);
	}
	//SpeedUp Popup
	public void ShowDepartmentSpeedupPopup()
	{
		SpeedupPopup.SetActive (true);
	}

	//If Departmnet has hearts for speedup
	public void SpeedupDepartmentConstruction()
	{
		// With too few hearts nothing happens and the popup stays open; 4 hearts against a cost of
		// 5 does nothing, while 5 is enough.
		if (TopBar._topBar.Hearts >= Dept.speedUpConstructionCost) {
			SoundController._SC.OkTap ();
			Dept.ConstructionTimeLeft = 0;
			Dept.GeneralInformationPanel.SetActive (false);
			TopBar._topBar.DecreaseHearts (Dept.speedUpConstructionCost);
			SpeedupPopup.SetActive (false);
		}
	}

	public void DisablePrevDeptPanel()
	{
		if (Dept != null) {
			Dept.DisableDeptUI ();
		}
	}

	public void EnablePrevDeptUI()
	{		
		if (Dept != null) {
			Dept.EnableDeptUI ();
		}
	}

	public void StartDepartmentTaskTimer(Department _dept , float taskTime)
	{
		print (taskTime);
		_dept.TaskTimer = taskTime;    
		//Show the Task Timer
		_dept.taskTimer_txt.gameObject.SetActive (true);
		// Both the object and the Text component are switched on, so the timer shows whichever of
		// them was off.
		_dept.taskTimer_txt.enabled = true;
		_dept.isTaskRunning = true;
	}

	public void CloseOtherDeptUI()
	{
		foreach (Department _dept in DataTypes._dataTypes.depts) {
			// With Dept null, every department's UI is disabled.
			if (_dept != Dept) {
				_dept.DisableDeptUI ();
			}
		}
	}
	#endregion

	#region Staff Popup
	public void ShowStaffDetails(Staff staffClicked)
	{
		staffDetailedInfo = staffClicked;
		StaffDetailsPopup.SetActive (true);
	}

	public void ShowStaffCollectionPopup()
	{
		StaffCollectionPopup.SetActive (true);
	}

	#endregion
	public void AlertDeptStaffEnergyZero(Department dept)
	{
		//Activate Alert Icon
		dept.alertIcon.GetComponent<Image> ().enabled = true;
		//Change Status
		dept.Status = "Acive- Consider giving a break to your staff!";
		dept.IsStaffEnergyZero = true;
		//Save The Game
		DataManager._dataManager.SaveGame ();
	}

	public void BuyStaff(Staff_StaffCollection _staffClicked)
	{
		_buyStaff = _staffClicked;
		buyStaffPopup.SetActive (true);
	}

	public void NewStaffPopup(Staff _staff)
	{
		_newStaffScript.ShowPopup (_staff);
	}

	public void OpenStorePopup()
	{
		SoundController._SC.ButtonTap ();
		StorePopup.SetActive (true);
	}

	public void ReturnCameraToDefaultPosition()
	{
		// The camera's local origin serves as its default position.
		iTween.MoveTo (myCamera , iTween.Hash
			(
				//Zoom to specific pos
				"position",new Vector3(0,0, 0),
				"time",1f,
				"islocal" , true
				));
	}

	public bool IsPointerOverUIObject() 
	{
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
		return results.Count > 0;
	}
}
