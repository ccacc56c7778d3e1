/*
 * Entry in the available-staff list: SetStaff shows a staff member's picture and energy, and a tap
 * hands that staff member to TaskManager.AssignStaffToTask.
 */
using UnityEngine;
using UnityEngine.UI;

public class Task_AvailableStaff : MonoBehaviour 
{
	public Text energyText;
	Staff staffScript;
	public Image enegyBar;

	int staffId;

    void Start () 
	{
		// Both this Text and the picture set in SetStaff come from the first child.
		energyText = gameObject.transform.GetChild (0).GetComponent<Text> ();
	}

	public void SetStaff(Staff _staffScript) 
	{
		staffScript = _staffScript;
		gameObject.transform.GetChild (0).GetComponent<Image> ().sprite = staffScript.staffPicture_holder;
		energyText.text = staffScript.Energy.ToString () + "/" + staffScript.TotalEnergy.ToString ();
		enegyBar.fillAmount = staffScript.Energy / staffScript.TotalEnergy;
    }

    public void AssignStaffToTask() 
	{
		TaskManager._taskManager.AssignStaffToTask (staffScript);
    }
}
