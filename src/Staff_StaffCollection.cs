/*
 * Shows one staff entry in the collection list, looked up by staff_id each time it is enabled. A
 * locked staff member shows buyCost and the entry cannot be clicked. An active one becomes
 * clickable, hides the first child and the Get button and shows their energy. GetStaff passes the
 * entry to SelectionManager.BuyStaff.
 */
using UnityEngine;
using UnityEngine.UI;

public class Staff_StaffCollection : MonoBehaviour
{
    public int staff_id;
    public int buyCost;

    Text energy_text;
    GameObject GetButton;

    public Staff _staffScript;
    // Start is called before the first frame update
    void Start()
    {                                
    }

    private void OnEnable()
    {
        _staffScript = DataTypes._dataTypes.GetStaff(staff_id);
        // Child order is fixed: 0 is hidden once unlocked, 1 holds the cost or energy text, and 2
        // is the Get button.
        energy_text = gameObject.transform.GetChild(1).GetComponent<Text>();

        if(_staffScript.IsActive)
        {
            UnlockStaff();
        }
        else
        {
            GetComponent<Button>().interactable = false;
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            // While the staff member is locked, the energy text serves as the price label.
            energy_text.text = buyCost.ToString();
        }
    }

    public void GetStaff()
    {
        SoundController._SC.ButtonTap();

        // Passes this entry itself, along with its staff_id and buyCost.
        SelectionManager._selectionManager.BuyStaff(this);
    }

    public void ClickStaff()
    {
        SoundController._SC.ButtonTap();
        SelectionManager._selectionManager.ShowStaffDetails(_staffScript);
    }

    public void UnlockStaff()
    {
        GetComponent<Button>().interactable = true;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        // Shown as "energy/total", for example "40/100".
        energy_text.text = _staffScript.Energy + "/" + _staffScript.TotalEnergy;
        GetButton = gameObject.transform.GetChild(2).gameObject;
        GetButton.SetActive(false);
    }
}
