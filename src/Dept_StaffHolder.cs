using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot in a department's staff row; HolderNo 1..3 maps to the department's StaffID_H1..H3
/// fields.
/// </summary>
public class Dept_StaffHolder : MonoBehaviour {
	//Holder Variables
	[SerializeField]private int holderNo;
	[SerializeField]private bool isAvailable;
	[SerializeField]private bool isAssigned;

	[Header("Staff Information")]
	public Staff assignedStaff;
	public Image assignedStaff_GO;
	private Text staffEnergyText;
	private Image staffEnergyBar;

	public bool isChangeBarColor = false;
	#region Getters Setters
	public int HolderNo {
		set { holderNo = value; }
		get{ return holderNo;}
	}
	public bool IsAvailable{
		set{isAvailable = value;}
		get{ return isAvailable;}
	}
	public bool IsAssigned{
		set{isAssigned = value;}
		get{ return isAssigned;}
	}

	#endregion

	void Start()
	{
		// Expects the staff image to have the energy text two levels under child 0 and the energy
		// bar as child 1.
		staffEnergyText = assignedStaff_GO.transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ();
		staffEnergyBar = assignedStaff_GO.transform.GetChild (1).GetComponent<Image> ();
	}


	//Change the holder state to assigned
	public void AssignHolder(int staff_no)
	{
		// A staff number of 0 means the holder is being emptied rather than filled.
		if (staff_no != 0) {
			//Set Staff
			assignedStaff = DataTypes._dataTypes.GetStaff (staff_no);
			//Set Holder State
			IsAssigned = true;
			//Turn off the button state
			gameObject.GetComponent<Image> ().enabled = false;
			//Show the assigned staff 
			assignedStaff_GO.sprite = assignedStaff.staffPicture_holder;
			assignedStaff_GO.SetNativeSize ();
			// The parent of the staff image is the visible icon, so it is shown here and hidden
			// when the holder is emptied.
			assignedStaff_GO.transform.parent.gameObject.SetActive (true);
			//Find the Staff Health bar objects
			staffEnergyText = assignedStaff_GO.transform.GetChild (0).transform.GetChild (0).GetComponent<Text> ();
			staffEnergyBar = assignedStaff_GO.transform.GetChild (1).GetComponent<Image> ();
			//Get the staff health and change the fill amount
			staffEnergyText.text =  assignedStaff.Energy + "/" + assignedStaff.TotalEnergy;
			staffEnergyBar.fillAmount = assignedStaff.Energy / assignedStaff.TotalEnergy;
			if (staffEnergyBar.fillAmount < 0.25f) {
				// Color takes 0..1 channels, so 200 and 255 are clamped and this shows as full
				// red.
				staffEnergyBar.color = new Vector4 (200, 0, 0, 255);
			}
			else {
				staffEnergyBar.color = Vector4.one;
			}
		} else {
			IsAssigned = false;
			assignedStaff = null;
			//Enable the button state
			gameObject.GetComponent<Image> ().enabled = true;
			//Change the staff picture
			assignedStaff_GO.sprite = null;
			//Disable the Assigned Staff GO icon
			assignedStaff_GO.gameObject.transform.parent.gameObject.SetActive (false);
		}
	}

	//When clicked on the holder change appearance and assign new staff
	public void TapHolder()
	{
		//Check if the holder clicked is available
		if (IsAvailable) {
			SoundController._SC.PlayTabTap ();
			SelectionManager._selectionManager.TapDeptStaffHolder (gameObject);
		}
	}

	/// <summary>
	/// Refreshes the bar every frame because energy changes elsewhere while the holder is shown.
	/// </summary>
	void Update()
	{
		if (IsAssigned) {
			if (assignedStaff.Energy < assignedStaff.TotalEnergy) {
				staffEnergyText.text =  assignedStaff.Energy + "/" + assignedStaff.TotalEnergy;
				staffEnergyBar.fillAmount = assignedStaff.Energy / assignedStaff.TotalEnergy;
				if (staffEnergyBar.fillAmount < 0.25f) {
					staffEnergyBar.color = new Vector4 (200, 0, 0, 255);
				}
				else {
					staffEnergyBar.color = Vector4.one;
				}
			} else {
				staffEnergyText.text =  assignedStaff.TotalEnergy + "/" + assignedStaff.TotalEnergy;
				staffEnergyBar.fillAmount = 1;
			}
		}
	}
}
