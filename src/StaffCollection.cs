/*
 * Toggles a fly-out of two buttons beside a staff icon, with staffClick remembering whether the
 * fly-out is open. Each icon click locks the icon for 0.5 s while Show or Unshow tweens showStaff
 * and addStaff along local x. Unshow hides the images only after its 0.5 s slide back, which
 * matches the tween time.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffCollection : MonoBehaviour
{
    public Image staffIcon;
    public Image showStaff;
    public Image addStaff;

    bool staffClick;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void StaffIconClick()
    {
        // The lock stops a second click from starting the opposite tween mid-animation.
        staffIcon.GetComponent<Button>().interactable = false;

        if (!staffClick)
        {
            Show();
        }
        else
        {
            Unshow();
        }

        Invoke("EnableStaffIconButton", 0.5f);
    }

    public void Show()
    {
        print("Show");

        staffClick = true;
        // The images are enabled before sliding, so they stay visible through the elastic move out
        // to x 115 and 225.
        showStaff.enabled = addStaff.enabled = true;

        iTween.MoveTo(showStaff.gameObject, iTween.Hash(
        "x", 115,
        "time", 1f,
        "islocal", true,
        "easetype", iTween.EaseType.easeOutElastic
        ));

        iTween.MoveTo(addStaff.gameObject, iTween.Hash(
        "x", 225,
        "time", 1f,
        "islocal", true,
        "easetype", iTween.EaseType.easeOutElastic
        ));
    }

    public void Unshow()
    {
        print("Unshow");

        staffClick = false;

        iTween.MoveTo(showStaff.gameObject, iTween.Hash(
        "x", 0,
        "time", 0.5f,
        "islocal", true,
        "easetype", iTween.EaseType.easeInBack
        ));

        iTween.MoveTo(addStaff.gameObject, iTween.Hash(
        "x", 0,
        "time", 0.5f,
        "islocal", true,
        "easetype", iTween.EaseType.easeInBack
        ));

        Invoke("DisableButtons", 0.5f);
    }

    void DisableButtons()
    {
        showStaff.enabled = addStaff.enabled = false;
    }

    void EnableStaffIconButton()
    {
        staffIcon.GetComponent<Button>().interactable = true;
    }

    #region Other Popups

    public void GoToStaffCollection()
    {
        SoundController._SC.ButtonTap();
        // Opening the collection itself is left to SelectionManager.
        SelectionManager._selectionManager.ShowStaffCollectionPopup();        
    }

    public void GoToStaffDetails()
    {

    }

    #endregion
}
