/*
 * Forwards a filled staff holder's buttons to SelectionManager: energy opens the staff details and
 * cross unassigns the staff.
 */
using UnityEngine;

public class DeptHolderDone : MonoBehaviour {

	void Start () {
	
	}

	void OnEnable () {
	}

	public void energy () { 
		SelectionManager._selectionManager.OpenStaffDetails();
	}

	public void cross () { 
		SelectionManager._selectionManager.UnAssignStaffFromDeptHolder();
	}

}
