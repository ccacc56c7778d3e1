/*
 * Holds the player's level, XP, cash, hearts, counts and consumables, and keeps the matching
 * top-bar texts in step through property setters. It writes them to, or reads them from, one XML
 * element. A static _topBar set in Awake lets other scripts reach it. XP is measured against
 * TARGET_FOR_EACH_LEVEL indexed by LevelNo; SetXpBar levels up when the target is met, carries the
 * remainder over, unlocks staff and animates the bar. Cash and heart gains set the real value at
 * once, then count the label up while the icon pulses.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class TopBar : MonoBehaviour
{
    [Space(10)]
    [SerializeField] int currentXP;
    [SerializeField] int levelNo;
    [SerializeField] int cash;
    [SerializeField] int staffCount;
    [SerializeField] int patientCount;
    [SerializeField] int hearts;
    [SerializeField] int coffees;
    [SerializeField] int energyDrinks;

    [Header("UI")]
    public Image level_bar;
    public Text levelNo_txt;
    public Text cash_txt;
    public Text staffCount_txt;
    public Text patientCount_txt;
    public Text hearts_txt;

    [Space(10)]
    public GameObject cashIcon;
    public GameObject heartIcon;

    /// <summary>
    /// XP needed to leave each level, indexed by LevelNo from 0 to 19: level 0 needs 50. The last
    /// entry is only used to fill the bar at the top level.
    /// </summary>
    int[] TARGET_FOR_EACH_LEVEL = { 50, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 650, 700, 750, 800, 850, 900, 950, 1000 };

    public int CurrentXP
    {
        get { return currentXP; }
        set { currentXP = value; }
    }
    public int LevelNo
    {
        get { return levelNo; }
        set
        {
            levelNo = value;
            levelNo_txt.text = "Level " + levelNo;
            
            // LevelNo outside 0 to 19 throws IndexOutOfRangeException here.
            level_bar.fillAmount = (float) currentXP / TARGET_FOR_EACH_LEVEL[LevelNo];        
        }
    }

    public static TopBar _topBar;
    /// <summary>
    /// Now and To are the cash label's running value and final value for CashAnimation.
    /// </summary>
    int Now;
    int To;
    int HeartsNow;
    int HeartsTo;
    /// <summary>
    /// Target fill for LevelBarAnimation.
    /// </summary>
    float fillValue;

    public int Cash
    {
        get { return cash; }
        set
        {
            cash = value;
            cash_txt.text = cash.ToString();
        }
    }
    public int StaffCount
    {
        get { return staffCount; }
        set
        {
            staffCount = value;
            staffCount_txt.text = staffCount.ToString();
        }
    }
    public int PatientCount
    {
        get { return patientCount; }
        set
        {
            patientCount = value;
            patientCount_txt.text = patientCount.ToString();
        }
    }
    public int Hearts
    {
        get { return hearts; }
        set
        {
            hearts = value;
            hearts_txt.text = hearts.ToString();
        }
    }

    public int Coffees
    {
        get { return coffees; }
        // Unlike the other counts, these setters update no text; StaffDetails reads them directly.
        set { coffees = value; }
    }
    public int EnergyDrinks
    {
        get { return energyDrinks; }
        set { energyDrinks = value; }
    }

    private void Awake()
    {
        // The last TopBar to wake becomes the shared instance.
        _topBar = this;
    }

    public void IncreaseHearts(int heartReward)
    {
        // The hearts count up with their own HeartsNow and HeartsTo, apart from the cash's Now and
        // To.
        HeartsNow = Hearts;
        HeartsTo = Hearts + heartReward;
        // The real value changes at once; only the label counts up afterwards.
        Hearts = HeartsTo;
        StartCoroutine(IconAnimation(heartIcon));

        // HeartAnimation stops when HeartsNow reaches HeartsTo, and cancels only itself, not a
        // running LevelBarAnimation.
        InvokeRepeating("HeartAnimation", 0.1f, 0.01f);
    }
    public void DecreaseHearts(int heartCost)
    {
        Hearts -= heartCost;
    }
    public void IncreaseCash(int cashReward)
    {
        Now = Cash;
        To = Cash + cashReward;
        Cash = To;
        StartCoroutine(IconAnimation(cashIcon));

        // CashAnimation ticks up to 15 times, not past the reward, and then shows the real Cash,
        // so rewards over 15 jump at the end.
        StartCoroutine(CashAnimation());
    }
    public void DecreaseCash(int cashCost)
    {
        Cash -= cashCost;
    }

    public void IncreasePatient(int patient)
    {
        PatientCount += patient;
    }

    public void IncreaseLevel(int levelReward)
    {
        // The table's last level is the last one reached.
        LevelNo = Mathf.Min(LevelNo + levelReward, TARGET_FOR_EACH_LEVEL.Length - 1);
    }

    public void SetXpBar(int value)
    {
        // Nothing happens once the top level is reached.
        if(CheckForMaxLevel())
        {
            int targetXp = TARGET_FOR_EACH_LEVEL[LevelNo];
            
            fillValue = 0;

//          Only if CurrentXp is less than the Target set fillValue in the bar
            if(CurrentXP < targetXp)
            {
                fillValue = (float) CurrentXP / targetXp; 
            }

//          As soon as the CurrentXP is greater than or equal to Target XP
            if(CurrentXP >= targetXp)
            {
                int remXp = CurrentXP - targetXp;    // 55-50 = 5 & 65-60 = 5

//              To Increase the levelNo automatically
                LevelNo++;

                StartCoroutine(IconAnimation(levelNo_txt.gameObject));

//              sets to remamining Xp
                CurrentXP = remXp;

                // Runs with the new LevelNo, so reaching level 1, 3, 7, 12 or 18 unlocks a staff
                // member.
                StaffUnlock();

                // If the new level is the top one, fillValue stays 0 and the bar empties.
                if (CheckForMaxLevel())
                {
                    fillValue = (float)CurrentXP / TARGET_FOR_EACH_LEVEL[LevelNo];
                }
            }


            // Worked case: level 0 with 55 XP ends at level 1 with 5 XP, and fillValue is 5/100 =
            // 0.05. The LevelNo setter has just set the bar to 55/100, so the first tick snaps it
            // down to 0.05. Below the target, 30 of 50 makes the bar climb 0.01 per tick up to
            // 0.6.
            InvokeRepeating("LevelBarAnimation", 0.1f, 0.05f);

        }

    }

    public void AddXP(int amount)
    {
        CurrentXP += amount;
        SetXpBar(CurrentXP);
    }

    bool CheckForMaxLevel()
    {
        // The table's last level is the last one reached, so the level after it is never indexed.
        if(levelNo < TARGET_FOR_EACH_LEVEL.Length - 1)
        {
            return true;
        }
        else
        {
            return false;
        }            
    }

    public void BuyCash(int cashReward, int heartCost)
    {
        // When hearts are short, nothing happens, not even the tap sound.
        if(Hearts >= heartCost)
        {
            Hearts -= heartCost;

            Now = Cash;
            To = Cash + cashReward;
            Cash = To;
            StartCoroutine(IconAnimation(cashIcon));

            StartCoroutine(CashAnimation());

            SoundController._SC.ButtonTap();
        }
    }

    public void StaffUnlock()
    {
        print("Staff Unlock");

        // Only these five levels unlock anyone; levels 12 and 18 repeat Nurse and Doctor and so
        // take the next inactive one.
        string designation = null;
        if (LevelNo == 1)
        {
            designation = "Nurse";
        }
        else if (LevelNo == 3)
        {
            designation = "Doctor";
        }
        else if (levelNo == 7)
        {
            designation = "Surgeon";
        }
        else if (levelNo == 12)
        {
            designation = "Nurse";
        }
        else if (LevelNo == 18)
        {
            designation = "Doctor";
        }
        else
        {
            designation = "None";
        }

        if(designation != "None")
        {
            print("STAFF Successfully Unlocked!");
            Staff[] _staff = DataTypes._dataTypes.staff;

            // The first inactive staff member with this designation, in array order, is activated.
            // The break limits each unlock to one, and if all of them are already active, no popup
            // is shown.
            for(int i = 0; i < _staff.Length; i++)
            {                
                if(_staff[i].Designation == designation && !_staff[i].IsActive)
                {
                    print("Staff Unlocked " + _staff[i]);
                    _staff[i].IsActive = true;

                    SelectionManager._selectionManager.NewStaffPopup(_staff[i]);

                    break;
                }
            }
        }
    }

    #region Icon Animations

    /// <summary>
    /// Scales the icon to 2x over 0.25 s, waits 0.3 s, then returns it to 1x over 0.25 s.
    /// </summary>
    IEnumerator IconAnimation(GameObject icon)
    {
        iTween.ScaleTo(icon, iTween.Hash(
        "scale", new Vector3(2f, 2f, 2f),
        "time", 0.25f,
        "easetype", iTween.EaseType.easeInBack,
        "islocal", true
        ));

        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(icon, iTween.Hash(
        "scale", Vector3.one,
        "time", 0.25f,
        "easetype", iTween.EaseType.easeOutBack,
        "islocal", true
        ));
    }

    #endregion

    IEnumerator CashAnimation()
    {
        for (int i = 0; i < 15 && Now < To; i++)
        {
            Now++;
            cash_txt.text = Now.ToString();
            yield return new WaitForSeconds(0.05f);
        }

        cash_txt.text = Cash.ToString();
    }
    void HeartAnimation()
    {
        // Counts up by one per tick and stops at HeartsTo: 7 to 10 takes three ticks.
        HeartsNow = Mathf.Min(HeartsNow + 1, HeartsTo);
        hearts_txt.text = HeartsNow.ToString();
        if (HeartsNow == HeartsTo)
        {
            CancelInvoke("HeartAnimation");
        }
    }
    void LevelBarAnimation()
    {
        // Steps 0.01 every 0.05 s and clamps the last step to fillValue.
        level_bar.fillAmount += 0.01f;
        if (level_bar.fillAmount >= fillValue)
        {
            level_bar.fillAmount = fillValue;
            CancelInvoke("LevelBarAnimation");
        }
    }

    #region Save And Load Game

    public void SaveTopBar(XmlDocument d)
    {
        XmlElement e = d.CreateElement("TopBar");

        e.SetAttribute("CurrentXP", CurrentXP.ToString());
        e.SetAttribute("LevelNo", levelNo.ToString());
        e.SetAttribute("Cash", Cash.ToString());
        e.SetAttribute("StaffCount", StaffCount.ToString());
        e.SetAttribute("PatientCount", PatientCount.ToString());
        e.SetAttribute("Hearts", Hearts.ToString());
        e.SetAttribute("Coffees", Coffees.ToString());
        e.SetAttribute("EnergyDrinks", EnergyDrinks.ToString());

        d.DocumentElement.AppendChild(e);
    }

    public void LoadTopBar(XmlElement e)
    {
        // CurrentXP is loaded first because the LevelNo setter reads it to fill the bar.
        CurrentXP = int.Parse(e.GetAttribute("CurrentXP"));
        LevelNo = int.Parse(e.GetAttribute("LevelNo"));
        // The setters refresh each label as its value is loaded.
        Cash = int.Parse(e.GetAttribute("Cash"));
        StaffCount = int.Parse(e.GetAttribute("StaffCount"));
        PatientCount = int.Parse(e.GetAttribute("PatientCount"));
        Hearts = int.Parse(e.GetAttribute("Hearts"));
        Coffees = int.Parse(e.GetAttribute("Coffees"));
        EnergyDrinks = int.Parse(e.GetAttribute("EnergyDrinks"));
    }

    #endregion
}
