/*
 * Handles the buttons of a department's general panel. Start finds the Department two levels up
 * the hierarchy. cancel restores that department's alert and timer text, hides the panel and
 * clears SelectionManager's selected department. info, upgrade and speedup play a tap and ask
 * SelectionManager to open the matching view.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeptGeneralPanel : MonoBehaviour {

    Department thisDept;

	void Start () {

        thisDept = gameObject.transform.parent.parent.GetComponent<Department>();
	
	}

    public void cancel () {
        SoundController._SC.CloseTap();
        thisDept.EnableDeptUI();
        gameObject.SetActive(false);

        SelectionManager._selectionManager.Dept = null;
    }

    public void info()
    {
        SoundController._SC.ButtonTap();
        SelectionManager._selectionManager.ShowDepartmentInformation();
    }

    public void upgrade()
    {
        SoundController._SC.ButtonTap();
        SelectionManager._selectionManager.ShowDepartmentUpgrade();
    }

    public void speedup()
    {
        SoundController._SC.ButtonTap();
        SelectionManager._selectionManager.ShowDepartmentSpeedupPopup();
    }

}
