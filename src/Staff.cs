/*
 * Tracks one staff member's identity, department link and energy, and writes these to or reads
 * them from an XML element. While the staff member is assigned, Energy is recomputed every frame
 * from timeLeftForZeroEnergy against totalTimeForZeroEnergy, which Start derives from the three
 * stat values. In ordinary departments that time drains; in the department named "Rest Room" it
 * refills, and the department's GeneralTime shows the time still needed. Setting IsAssigned
 * re-arms energy updates, and setting CurrDeptID re-resolves CurrDept through DataTypes.
 */
using UnityEngine;
using System.Xml;

public class Staff : MonoBehaviour
{
    [SerializeField] int staffID;
    [SerializeField] bool isActive;
    [SerializeField] string staffName;
    [SerializeField] string designation;

    [Header("Dept Information")]
    [SerializeField] bool isAssigned;
    [SerializeField] int currDeptID;
    [SerializeField] Department currDept;
    /// <summary>
    /// When true, running out of energy raises no department alert.
    /// </summary>
    public bool isAssignedToTask;

    [Header("Energy Information")]
    [SerializeField] float energy;
    [SerializeField] float totalEnergy;

    public int skills;
    public int dedication;
    public int empathy;

    /// <summary>
    /// Time a full bar takes to drain; Start sets it from the stats.
    /// </summary>
    public float totalTimeForZeroEnergy;
    public float timeLeftForZeroEnergy;

    /// <summary>
    /// Gates the drain or refill. It is cleared when energy reaches zero or full, and set again by
    /// IsAssigned and by StaffDetails' coffee and drink handlers.
    /// </summary>
    public bool isUpdateEnergy;

    [Header("Picture Information")]
    public Sprite staffPicture_holder;
    public Sprite staffPicture_collection;
    public Sprite staffPicture_details;
    public Sprite staffPicture_store;

    public int StaffID
    {
        get { return staffID; }
        set { staffID = value; }
    }

    public bool IsActive
    {
        get { return isActive; }
        set { isActive = value; }
    }

    public string StaffName
    {
        get { return staffName; }
        set { staffName = value; }
    }
    public string Designation
    {
        get { return designation; }
        set { designation = value; }
    }

    public bool IsAssigned
    {
        get { return isAssigned; }
        // Any assignment change, even to false, re-arms energy updates.
        set
        {
            isAssigned = value;
            isUpdateEnergy = true;
        }
    }

    public int CurrDeptID
    {
        get { return currDeptID; }
        // Setting the id also replaces CurrDept, so the two stay in step.
        set
        {
            currDeptID = value;
            GetCurrentDepartment();
        }
    }

    public Department CurrDept
    {
        get { return currDept; }
        set { currDept = value; }
    }

    public float Energy
    {
        get { return energy; }
        set { energy = value; }
    }

    public float TotalEnergy
    {
        get { return totalEnergy; }
        set { totalEnergy = value; }
    }

    private void Start()
    {
        // Stats 3, 2 and 5 sum to 10; 10 * 1500 = 15000, and 15000 / 5 = 3000.
        totalTimeForZeroEnergy = ((skills + dedication + empathy) * 1500)/5;
        timeLeftForZeroEnergy = totalTimeForZeroEnergy;
    }

    public void GetCurrentDepartment()
    {
        // An id of 0 means no department.
        if (CurrDeptID != 0)
        {
            currDept = DataTypes._dataTypes.GetDepartment(currDeptID);
        }
        else
        {
            CurrDept = null;
        }
    }

    private void Update()
    {
        // Read once, so that both branches use the same frame time.
        float deltaTime = TimeController.deltaTime;
        // Every staff clears this shared counter each frame; TimeController still hands the time
        // away to every other reader of this frame.
        TimeController.timeAfterLastRun = 0d;

        // Unassigned staff keep their energy untouched.
        if (IsAssigned)
        {
            /*  Fill Energy in Rest Room   */
            if (currDept != null && currDept.DeptName == "Rest Room")
            {
                if (isUpdateEnergy)
                {
                    if (energy < TotalEnergy)
                    {                        
                        // Refilling moves timeLeft up toward the total. GeneralTime then holds the
                        // time still needed: a total of 3000 and a timeLeft of 2400 give 600.
                        timeLeftForZeroEnergy += deltaTime;
                        CurrDept.GeneralTime = totalTimeForZeroEnergy - timeLeftForZeroEnergy;
                    }
                    else
                    {
                        isUpdateEnergy = false;
                        timeLeftForZeroEnergy = totalTimeForZeroEnergy;

                        CurrDept.GeneralTime = 0f;             
                                               
                        currDept.StartTimer = false;

                        // The recomputation at the end of Update overwrites this in the same
                        // frame, giving TotalEnergy because timeLeft now equals the total.
                        energy = 100;
                    }
                }                
            }

            /*  For Other Department   */
            else
            {
                if (isUpdateEnergy)
                {
                    // Tests the Energy from the previous frame's recomputation, so the zero case
                    // is handled one frame after the time runs out.
                    if (Energy > 0)
                    {
                        timeLeftForZeroEnergy -= deltaTime;
                    }
                    else
                    {
                        isUpdateEnergy = false;
                        Energy = 0;
                        timeLeftForZeroEnergy = 0;

                        /*  Verify if the staff is assigned to a Task    */
                        if (!isAssignedToTask) // If staff is not assigned the a task
                        {
                            // Alert User 
                            SelectionManager._selectionManager.AlertDeptStaffEnergyZero(currDept);
                        }            
                    }
                }
            }

            // Runs every frame while assigned, even after updates stop. With TotalEnergy 100,
            // timeLeft 1500 and a total of 3000 it gives 50; CeilToInt rounds 49.2 up to 50.
            Energy = Mathf.CeilToInt(TotalEnergy * timeLeftForZeroEnergy / totalTimeForZeroEnergy);
        }
    }

    #region Save And Load Game

    /// <summary>
    /// Writes one Staff element under the document root. The name, designation, stats and pictures
    /// are not written.
    /// </summary>
    public void SaveStaff(XmlDocument d)
    {
        XmlElement e = d.CreateElement("Staff");

        e.SetAttribute("StaffID", StaffID.ToString());
        e.SetAttribute("IsActive", IsActive.ToString());
        e.SetAttribute("TotalEnergy", TotalEnergy.ToString());
        e.SetAttribute("Energy", Energy.ToString());
        e.SetAttribute("IsAssigned", IsAssigned.ToString());
        e.SetAttribute("CurrDeptID", CurrDeptID.ToString());
        e.SetAttribute("isAssignedToTask", isAssignedToTask.ToString());
        e.SetAttribute("TimeLeftForZeroEnergy", timeLeftForZeroEnergy.ToString());

        d.DocumentElement.AppendChild(e);
    }

    /// <summary>
    /// The setters act while loading: IsAssigned re-arms energy updates, and CurrDeptID looks the
    /// department up through DataTypes._dataTypes. Parse throws if an attribute is missing or
    /// malformed.
    /// </summary>
    public void LoadStaff(XmlElement e)
    {
        StaffID = int.Parse(e.GetAttribute("StaffID"));
        isActive = bool.Parse(e.GetAttribute("IsActive"));
        TotalEnergy = float.Parse(e.GetAttribute("TotalEnergy"));
        Energy = float.Parse(e.GetAttribute("Energy"));
        IsAssigned = bool.Parse(e.GetAttribute("IsAssigned"));
        CurrDeptID = int.Parse(e.GetAttribute("CurrDeptID"));
        isAssignedToTask = bool.Parse(e.GetAttribute("isAssignedToTask"));
        timeLeftForZeroEnergy = float.Parse(e.GetAttribute("TimeLeftForZeroEnergy"));
    }

    #endregion
}
