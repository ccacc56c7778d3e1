/*
 * Shows a reward popup for a newly gained staff member three seconds after ShowPopup, filling in
 * the name, designation and holder picture of the stored staff. OK hides the popup and opens that
 * staff member's details.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewStaffPopup : MonoBehaviour
{
    public GameObject popup;
    public Text name;
    public Text designation;
    public Image picture;

    Staff _staff;

    // Start is called before the first frame update
    void Start()
    {

    }


    public void ShowPopup(Staff _staffReward)
    {
        _staff = _staffReward;
        Invoke("ShowDelay",3f);
    }

    void ShowDelay()
    {
        popup.SetActive(true);
        name.text = _staff.StaffName;
        designation.text = _staff.Designation;
        picture.sprite = _staff.staffPicture_holder;
    }

    public void OK()
    {
        popup.SetActive(false);
        SelectionManager._selectionManager.ShowStaffDetails(_staff);
    }
}
