/*
 * Runs the tabbed staff collection popup. A tab's first child marks it as selected, and the tab's
 * sibling index picks which child of staffTypes to show. prevTab and prevStaffType remember the
 * open pair, so the next click can close them and make the old tab clickable again. ClickStaff
 * looks a staff member up by id and opens their details.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffCollectionPopup : MonoBehaviour
{
    public GameObject staffTypes;
    public GameObject prevTab;
    public GameObject prevStaffType;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ClickTab(GameObject tab)
    {
        SoundController._SC.PlayTabTap();

        tab.transform.GetChild(0).gameObject.SetActive(true);

        if(prevTab != null)
        {
            prevTab.transform.GetChild(0).gameObject.SetActive(false);
            prevTab.GetComponent<Button>().interactable= true;

            prevTab = tab;
            // The open tab is made non-interactable, so clicking it again does nothing.
            prevTab.GetComponent<Button>().interactable = false;

            OpenStaffType(tab.transform.GetSiblingIndex());
        }
        else
        {
            // On first use the tab is locked as well, so it cannot be clicked twice.
            prevTab = tab;
            prevTab.GetComponent<Button>().interactable = false;
            OpenStaffType(tab.transform.GetSiblingIndex());
        }
    }

    void OpenStaffType(int index)
    {        
        // Tabs and types must share their order: the third tab (index 2) opens the third type.
        GameObject type = staffTypes.transform.GetChild(index).gameObject;
        type.SetActive(true);

        if (prevStaffType != null)
        {
            prevStaffType.SetActive(false);
            prevStaffType = type;
        }
        else
        {
            prevStaffType = type;
        }

    }


    public void ClickStaff(int id)
    {
        Staff _staff = DataTypes._dataTypes.GetStaff(id);

        SelectionManager._selectionManager.ShowStaffDetails(_staff);
    }

    public void Cancel()
    {
        SoundController._SC.CloseTap();
        gameObject.SetActive(false);
    }
}
