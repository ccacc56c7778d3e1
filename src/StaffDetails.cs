using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the staff detail panel from SelectionManager's staffDetailedInfo each time the panel is
/// enabled, and lets the player spend a coffee or an energy drink from TopBar to restore that staff
/// member's energy. Each purchase sets Energy and the matching timeLeftForZeroEnergy, decrements
/// the TopBar count, re-arms the drain and clears the department's alert when assigned, refreshes
/// the buttons and saves the game. EnergyIncreaseAnimation pulses the energy text, then
/// IncreaseEnergyBar steps the bar toward energyTo.
/// </summary>
public class StaffDetails : MonoBehaviour
{
    public Image staffPicture;
    public Text name_text;
    public Text energy_text;
    public Text designation_text;
    public Text currentDept_text;
    public Image energyBar;

    [Space(10)]
    public Text skills_text;
    public Text dedication_text;
    public Text empathy_text;

    [Space(10)]
    public Text coffeeCount_txt;
    public Text drinkCount_txt;

    [Space(10)]
    public Button coffeeGetButton;
    public Button drinkGetButton;

    [Space(10)]
    public GameObject staffCollection;

    Staff current_staff;

    /// <summary>
    /// energyTo is the target fill fraction for IncreaseEnergyBar, set by each purchase.
    /// </summary>
    float energyFrom, energyTo;

    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnEnable()
    {
        // Shows whichever staff member is stored in staffDetailedInfo at the moment the panel is
        // enabled.
        current_staff = SelectionManager._selectionManager.staffDetailedInfo;

        staffPicture.sprite = current_staff.staffPicture_details;
        name_text.text = current_staff.StaffName;
        energy_text.text = current_staff.Energy + "/" + current_staff.TotalEnergy;
        // The fill is a ratio: 40 of 100 gives 0.4.
        energyBar.fillAmount = current_staff.Energy / current_staff.TotalEnergy;
        designation_text.text = current_staff.Designation;

        skills_text.text = current_staff.skills + "/5";
        dedication_text.text = current_staff.dedication + "/5";
        empathy_text.text = current_staff.empathy + "/5";

        // Being on a task takes priority over showing the department name.
        if(current_staff.isAssignedToTask)
        {
            currentDept_text.text = "On a task"; 
        }
        else if(current_staff.CurrDept != null)
        {
            currentDept_text.text = current_staff.CurrDept.DeptName;
        }
        else
        {
            currentDept_text.text = "Not Assigned";
        }

        SetGetEnergyDetails();
    }

    public void SetGetEnergyDetails()
    {
        coffeeCount_txt.text = TopBar._topBar.Coffees.ToString();
        drinkCount_txt.text = TopBar._topBar.EnergyDrinks.ToString();
        
        // A count of 0 disables the matching button, so a purchase with nothing to spend cannot be
        // started.
        if(TopBar._topBar.Coffees == 0)
        {
            coffeeGetButton.interactable = false;
        }
        else
        {
            coffeeGetButton.interactable = true;
        }

        if (TopBar._topBar.EnergyDrinks == 0)
        {
            drinkGetButton.interactable = false;
        }
        else
        {
            drinkGetButton.interactable = true;
        }
    }

    public void GetCoffeeEnergy()
    {        
        SoundController._SC.PlayClaimReward();

        // Adds 50, capped at 100: 30 becomes 80, and 70 becomes 100 because 120 is not below 100.
        if (current_staff.Energy + 50 < 100)
        {
            current_staff.Energy += 50;
            energyTo = current_staff.Energy / 100f;
            // Keeps the drain time in step, so that Staff.Update recomputes the same energy when
            // TotalEnergy is 100. At 80 with a total of 3000 this gives 2400.
            current_staff.timeLeftForZeroEnergy = current_staff.totalTimeForZeroEnergy * current_staff.Energy / 100;
        }
        else
        {
            current_staff.Energy = 100;
            energyTo = current_staff.Energy / 100f;
            current_staff.timeLeftForZeroEnergy = current_staff.totalTimeForZeroEnergy;
        }

        // Started after the values change, so the bar climbs from its current fill to energyTo.
        StartCoroutine(EnergyIncreaseAnimation());

        TopBar._topBar.Coffees--;

        energy_text.text = current_staff.Energy + "/" + current_staff.TotalEnergy;

        /*  If assigned to a department    */
        if (current_staff.IsAssigned)
        {
            // Re-arms Staff.Update's drain, which stops at zero energy, and hides the department
            // alert. This path reads CurrDept, so an assigned staff member needs one.
            current_staff.isUpdateEnergy = true;
            current_staff.CurrDept.IsStaffEnergyZero = false;
            current_staff.CurrDept.alertIcon.GetComponent<Image>().enabled = false;
        }

        SetGetEnergyDetails();
        DataManager._dataManager.SaveGame();
    }

    public void GetDrinkEnergy()
    {
        SoundController._SC.PlayClaimReward();

        current_staff.Energy = 100;
        energyTo = current_staff.Energy / 100f;
        current_staff.timeLeftForZeroEnergy = current_staff.totalTimeForZeroEnergy;

        TopBar._topBar.EnergyDrinks--;
        // Shows only the bare number for now; the coroutine writes the full "energy/total" text
        // once the pulse ends.
        energy_text.text = current_staff.Energy.ToString();
        StartCoroutine(EnergyIncreaseAnimation());

        /*  If assigned to a department    */
        if (current_staff.IsAssigned)
        {
            current_staff.isUpdateEnergy = true;
            current_staff.CurrDept.IsStaffEnergyZero = false;
            current_staff.CurrDept.alertIcon.GetComponent<Image>().enabled = false;
        }

        SetGetEnergyDetails();
        DataManager._dataManager.SaveGame();
    }

    IEnumerator EnergyIncreaseAnimation()
    {
        // The text scales to 2x over 0.25 s, then back to 1x after 0.3 s.
        iTween.ScaleTo(energy_text.gameObject, iTween.Hash(
        "scale", new Vector3(2f, 2f, 2f),
        "time", 0.25f,
        "easetype", iTween.EaseType.easeInBack,
        "islocal", true
        ));

        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(energy_text.gameObject, iTween.Hash(
        "scale", Vector3.one,
        "time", 0.25f,
        "easetype", iTween.EaseType.easeOutBack,
        "islocal", true
        ));

        // The bar steps 0.01 every 0.06 s, so going from 0.3 to 0.8 takes 50 steps, about 3 s.
        InvokeRepeating("IncreaseEnergyBar", 0.1f,0.06f);

        yield return new WaitForSeconds(0.24f);
        energy_text.text = current_staff.Energy + "/" + current_staff.TotalEnergy;
    }

    void IncreaseEnergyBar()
    {
        energyBar.fillAmount += 0.01f;
        if(energyBar.fillAmount >= energyTo)
        {
            // CancelInvoke with no name stops every Invoke on this component, and
            // IncreaseEnergyBar is the only one this class starts.
            CancelInvoke();
        }
    }

    public void Close()
    {
        SoundController._SC.CloseTap();

        // TO Refresh the page after reload
        staffCollection.SetActive(false);
        // Disabling and re-enabling runs OnEnable again on the scripts under staffCollection, so
        // its entries redraw with the new energy.
        staffCollection.SetActive(true);

        gameObject.SetActive(false);
    }
}
