/*
 * One row of the available-staff list. On enable it looks up the Staff with staff_ID in DataTypes,
 * fills the energy text and bar, and hides itself if that staff cannot be assigned. Tapping the
 * row hands that Staff to SelectionManager for assignment.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dept_AvailableStaffPanel : MonoBehaviour {

	public int staff_ID;

	Staff staffScript;
	public Text energyText;

	Image energy_bar;

	public bool isBreakRoom;
	// Use this for initialization
	void Start () {

		energy_bar = energyText.transform.parent.transform.GetChild(1).GetComponent<Image>();
	}
	
	void OnEnable () {

		// The bar is looked up again here because Unity runs OnEnable before Start.
		energy_bar = energyText.transform.parent.transform.GetChild(1).GetComponent<Image>();

		GetStaff();

		// Empty rows and staff who are locked, already assigned or on a task are hidden.
		if(staffScript == null || staffScript.IsActive == false || staffScript.IsAssigned == true || staffScript.isAssignedToTask == true)
        {
            gameObject.SetActive(false);
            return;
        }

		// In the break room only staff below full energy are listed, so an energy of exactly 100
		// hides the row.
		if (isBreakRoom)
        {
			if(staffScript.Energy == 100 )
            {
				gameObject.SetActive(false);
            }
		}

	}

	void GetStaff () {

		// ID 0 marks an empty row. staffScript then keeps its earlier value, which is null if
		// nothing was found before.
		if (staff_ID == 0)
			return;

		Staff[] staffArray = DataTypes._dataTypes.staff;

		// The first staff with a matching ID is used. With no match, staffScript and the energy
		// display keep their earlier state.
		for (int i = 0; i < staffArray.Length; i++) {

			if (staffArray[i].StaffID == staff_ID) { 
				staffScript = staffArray[i];

				energyText.text = staffScript.Energy.ToString() + "/" + staffScript.TotalEnergy.ToString();

				energy_bar.fillAmount = staffScript.Energy / staffScript.TotalEnergy;

				break;
			}

		}
	}

	public void AssignStaffToDept () { 
		print("Assigning Staff");
		SoundController._SC.PlayTabTap();
		SelectionManager._selectionManager.AssignStaffToDepartmentHolder(staffScript);
	}
}
