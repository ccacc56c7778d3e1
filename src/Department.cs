/*
 * Runs one department: a construction countdown, a repeating work cycle that pays cash and XP or
 * adds a patient, and an optional task countdown, all driven from Update by
 * TimeController.deltaTime. Property setters double as UI updates, so assigning CurrentStaff,
 * StartTimer, CashDue or the holder IDs also switches timers, alert icons, the cash button and
 * staff holder slots. Clicking the department opens its general panel or zooms in for staff
 * assignment through SelectionManager. SaveDepartment and LoadDepartment write and read the state
 * as attributes of one XML element. Loading goes through the setters, so the same UI side effects
 * run on load.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;

public class Department : MonoBehaviour {

	//Department Information
	[SerializeField]
	private int deptID;
	[SerializeField]
	private string deptName;
	[SerializeField]
	private bool isActive;
    [SerializeField]
    private bool isConstructed;
    [SerializeField]
    private bool isConstructing;
    public int speedUpConstructionCost;
    [SerializeField]
	private string status;
    public GameObject deptDoor;

	//Timers Information
	[Header( "Timer Information" ) , SerializeField]
	private float constructionTimeLeft;
	[SerializeField]
	private float totalGeneralTime;
	[SerializeField]
	private float generalTime;
	[SerializeField]
	private float taskTimer;
	[SerializeField]
	private bool startTimer;

	public Text taskTimer_txt;
    public Text timerText;
    public Text constructionTimerText;

	//Cash Information
	[Space(10)]
	public Button cashButton;
	public int cashReward;
	[SerializeField]
	private int cashDue;
    public int XPDue;

	//Staff Information
	[Header( "Staff Information" ) , SerializeField]
	private string staffType;
	[SerializeField]
	private int totalStaffCapacity;
	[SerializeField]
	private int currentStaff;

    [SerializeField]
    private int staffID_H1, staffID_H2, staffID_H3;
    
    /// <summary>
    /// Set only by the CurrentStaff setter while the department is active. Update runs the work
    /// cycle only when both this and startTimer are true.
    /// </summary>
    bool isStaffPresent;

    [SerializeField]
    private bool isStaffEnergyZero;

    public GameObject alertIcon;

	//Patient Information
	[Header("Patient Information") , SerializeField]
	private int patientCount;
	[SerializeField]
	private int bedCapacity;

	//Task Information
	[Header("Task Information")] 
	public int taskId;
	public bool isTaskRunning;

	//PopUp information
	[Header("Assign Staff")]
	public GameObject currentStaffPanel;
	public GameObject availableStaffPanel;

	[Header("General Information")] 
	public GameObject GeneralInformationPanel;
	

    [Space(10)]
    public Vector2 cameraZoomPos;

 	public int DeptID {
	 	get { 
	 		return deptID; 
		}
	    set { 
	    	deptID = value; 
		}
	}

	public string DeptName {
		get { 
			return deptName;
		}
	    set { 
	    	deptName = value;
		}
	}

	public bool IsActive {
		get { 
			return isActive;
		}
	    set { 
			isActive=value; 

			// Activating hides the door and the general panel's third child and, for a Ward, shows
			// its fourth child; setting false changes no UI.
			if(isActive){
                deptDoor.SetActive(false);

				GeneralInformationPanel.transform.GetChild(2).gameObject.SetActive(false);   
				
				if(DeptName == "Ward")
					GeneralInformationPanel.transform.GetChild(3).gameObject.SetActive(true);   
			}
		}
	}


    public bool IsConstructed {
	 	get { 
		 	return isConstructed;
		}
	    set { 
		    isConstructed = value;
		}
	}


    public bool IsConstructing {
	 	get { 
		 	return isConstructing; 
		} 
		
		set {
		 	isConstructing = value; 

			 // Only entering construction touches the UI. Setting false leaves the construction
			 // text alone; Update hides that text itself when the countdown ends.
			 if(IsConstructing){
				 constructionTimerText.gameObject.SetActive(true);
		 		 Status = "Under Construction"; 
			 }
		}
	}

 
 	public string Status {
	 	get { 
		 	return status; 
	 	}
		set { 
			status = value; 
		}
	}

   
    public float ConstructionTimeLeft {
	 	get { 
		 	return constructionTimeLeft; 
		} 
		
		set {
		 	constructionTimeLeft = value; 
		}
	}

    public float TotalGeneralTime {
	 	get { 
		 	return totalGeneralTime; 
		} 
		
		set {
		 	totalGeneralTime = value; 
		}
	}

	
	public float GeneralTime {
	 	get { 
		 	return generalTime; 
		} 
		
		set {
		 	generalTime = value;
		}
	}

  
	public float TaskTimer {
	 	get { 
		 	return taskTimer; 
		} 
		
		set {
		 	taskTimer = value; 
		}
	}
	
	public bool StartTimer {
	 	get { 
		 	return startTimer; 
		} 
		
		set {
		 	startTimer = value; 

			if(startTimer){
				timerText.enabled = true;
                timerText.gameObject.SetActive(true);
            }
			else {
				timerText.enabled = false;
                timerText.gameObject.SetActive(false);
            }
		}
	}
 


	 public int CashDue {
	 	get { 
		 	return cashDue; 
		} 
		
		set {
		 	cashDue = value;
			
			// Wards and rest rooms never pay cash, so their cash button is left untouched. For
			// other departments, any positive amount makes the button clickable and starts its
			// scale tween; zero or less disables both.
			if(DeptName != "Ward" && DeptName != "Rest Room"){
				if(cashDue > 0){
					cashButton.interactable = true;
					cashButton.transform.GetComponent<TweenScale>().enabled = true;
				} else {
					cashButton.interactable = false;
					
					cashButton.transform.GetComponent<TweenScale>().enabled = false;
				}
			}
		}
	}




  
  	public string StaffType {
	 	get { 
		 	return staffType; 
		} 
		
		set {
		 	staffType = value; 
		}
	}

	
	public int TotalStaffCapacity {
	 	get { 
		 	return totalStaffCapacity;
		} 
		
		set {
		 	totalStaffCapacity = value; 
			 
			 // The holder panel is rebuilt for the new capacity on every assignment.
			 currentStaffPanel.GetComponent<Dept_StaffHolderParent>().SetHolders(TotalStaffCapacity);
		}
	}


 	public int CurrentStaff {
	 	get { 
		 	return currentStaff;
		} 
		
		set {
		 	currentStaff = value; 

			// The staff count affects timers only while the department is active; an inactive
			// department just stores the number. Any count above zero starts the cycle and hides
			// the alert, while zero stops it and shows "Lacking Staff".
			if(isActive){ 
		 		if(currentStaff > 0){ 
					print("Dept Staff Assigned!");

					StartTimer = true;	

					timerText.enabled = true;
					isStaffPresent = true;

		 			alertIcon.GetComponent<Image>().enabled = false;
					Status = "Active & looking good!";

		 		}
				else{ 
					timerText.enabled = false;
					StartTimer = false;

					isStaffPresent = false;

		 			alertIcon.GetComponent<Image>().enabled = true;
					Status = "Lacking Staff";
				}
			}
		}
	}



    public int StaffID_H1
    {
        get
        {
            return staffID_H1;
        }

        set
        {
            staffID_H1 = value;
            // Holder indexes 0, 1 and 2 correspond to H1, H2 and H3.
            currentStaffPanel.GetComponent<Dept_StaffHolderParent>().AssignHolder(0, StaffID_H1);

        }
    }

    public int StaffID_H2
    {
        get
        {
            return staffID_H2;
        }

        set
        {
            staffID_H2 = value;
            currentStaffPanel.GetComponent<Dept_StaffHolderParent>().AssignHolder(1, StaffID_H2);
            
        }
    }

    public int StaffID_H3
    {
        get
        {
            return staffID_H3;
        }

        set
        {
            staffID_H3 = value;
            currentStaffPanel.GetComponent<Dept_StaffHolderParent>().AssignHolder(2, StaffID_H3);
        }
    }









    public bool IsStaffEnergyZero
    {
        get
        {
            return isStaffEnergyZero;
        }
        set
        {
            isStaffEnergyZero = value;

            // No staff energy pauses the cycle. Restoring energy sets the timer running again, but
            // Update still needs isStaffPresent before it counts down.
            if (IsStaffEnergyZero)
                StartTimer = false;
            else
                StartTimer = true;
        }
    }











	public int PatientCount {
	 	get { 
		 	return patientCount; 
		} 
		
		set {
		 	patientCount = value; 
		}
	}


 	public int BedCapacity {
	 	get { 
		 	return bedCapacity; 
		} 
		
		set {
		 	bedCapacity = value; 
		}
	}


	/// <summary>
	/// Holder slots are rebuilt on every enable so they match the current capacity.
	/// </summary>
	void OnEnable () {
		currentStaffPanel.GetComponent<Dept_StaffHolderParent>().SetHolders(TotalStaffCapacity);
    }

    void OnMouseUpAsButton()
    {
		// Clicks are ignored when they land on UI or end a camera pan.
		if(!SelectionManager._selectionManager.IsPointerOverUIObject() && !IsCameraPanning._camPan.isPanning)
        {
			// Active departments either zoom in for staff assignment or open the general panel,
			// departments under construction also open the panel, and any other department ignores
			// the click.
			if (isActive)
            {
			   if (SelectionManager._selectionManager.isAssignStaff)
                { 
                    SelectionManager._selectionManager.ZoomOnDepartment(this);
                }
				else {
					print("here");

					DisableDeptUI();
					 SelectionManager._selectionManager.ShowDepartmentGeneralPanel(this, GeneralInformationPanel);
				}
               
            } else if (IsConstructing)
            {
                DisableDeptUI();
                SelectionManager._selectionManager.ShowDepartmentGeneralPanel(this, GeneralInformationPanel);
            }
        }
    }

    void Update()
    {
		// TimeController.deltaTime is read and then timeAfterLastRun is zeroed; TimeController holds
		// the time away for every reader of that frame.
		float time = TimeController.deltaTime;
		TimeController.timeAfterLastRun = 0f;					
		
        if (IsConstructing) {

            if (constructionTimeLeft > 0){

                // The countdown can overshoot below zero; the next frame then takes the completion
                // branch.
                ConstructionTimeLeft -= time;

                constructionTimerText.text = "Ready in\n" + Numbers.SecToString(Mathf.CeilToInt(constructionTimeLeft));

            }
            else
            {
                constructionTimerText.gameObject.SetActive(false);
                // These fields are set directly, so the IsActive and IsConstructed setters do not
                // run. The door and panel children are therefore handled by hand below, and the
                // task is set to status 2 before saving.
                isActive = true;
				isConstructed = true;
				IsConstructing = false;
				
                deptDoor.SetActive(false);

                alertIcon.transform.parent.gameObject.SetActive(true);
                alertIcon.GetComponent<Image>().enabled = true;

				Status = "Lacking Staff";

				DataTypes._dataTypes.GetTask(taskId).ChangeStatus(2);

				GeneralInformationPanel.transform.GetChild(2).gameObject.SetActive(false);   
				if(deptName == "Ward")
					GeneralInformationPanel.transform.GetChild(3).gameObject.SetActive(true);   
				
                // startTimer is set directly, so the timer text is not shown yet. With no staff,
                // isStaffPresent is still false and the cycle does not run.
                startTimer = true;
				DataManager._dataManager.SaveGame();
            }
        }


       

        if (startTimer && isStaffPresent)
        {
			// A Rest Room only displays its time and never counts down, so its cycle never
			// completes.
			if(DeptName != "Rest Room" ){
				timerText.gameObject.SetActive(true);

				if (GeneralTime > 0)
				{
				
						GeneralTime -= time;

						timerText.text = Numbers.SecToString(Mathf.CeilToInt(GeneralTime));
				}
				else
				{
					// At zero the cycle resets: GeneralTime returns to the full length and
					// RestartTimer adds the reward. For example, a 60 s cycle pays once it reaches
					// 0 and then starts again at 60.
					startTimer = false;
					generalTime = TotalGeneralTime;
					RestartTimer();

					DataManager._dataManager.SaveGame();


				}
			}
			else { 



				timerText.text = Numbers.SecToString(Mathf.FloorToInt(GeneralTime));

			}

        }

        if (isTaskRunning)
        {
            // The task timer counts down by the same frame time. At zero its text is hidden, and
            // if taskId is nonzero the task is set to status 2 and the game saves.
            if (taskTimer > 0)
            {
                TaskTimer -= time;

                taskTimer_txt.text = Numbers.SecToString(Mathf.FloorToInt(TaskTimer));
                
            } else
            {
                taskTimer_txt.gameObject.SetActive(false);

				// With taskId 0, isTaskRunning stays true, so this branch runs again every frame.
				if(taskId != 0){ 
					 isTaskRunning = false;
					print( deptName +" Dept - Changing Status");

					DataTypes._dataTypes.GetTask(taskId).ChangeStatus(2);

					DataManager._dataManager.SaveGame();
				}
            }
        }

            
    }



	/// <summary>
	/// Called when a cycle ends. Departments other than Ward and Rest Room add cashReward to
	/// CashDue through its setter, which enables the cash button, and add 5 XP; a Ward adds one
	/// patient instead. For example, with cashReward 20, two uncollected cycles leave CashDue at 40
	/// and XPDue at 10.
	/// </summary>
	void RestartTimer () {
		
		print("Restart Timer");
		
		if(DeptName != "Ward"  && DeptName != "Rest Room"){
			CashDue += cashReward;
			XPDue += 5;
		}

		if(deptName == "Ward")
			TopBar._topBar.IncreasePatient(1);
		


		GeneralTime = TotalGeneralTime;
		startTimer = true;
	}

	/// <summary>
	/// Pays out everything collected since the last tap. With CashDue 40 and XPDue 10 the player
	/// gets 40 cash and 10 XP, and both reset to 0; through the CashDue setter, that disables the
	/// button again.
	/// </summary>
	public void GetCashReward () {
		SoundController._SC.CashScore();
		cashButton.transform.localScale = new Vector3(1.8f , 1.8f , 1.8f);
		TopBar._topBar.IncreaseCash ( CashDue );
		TopBar._topBar.AddXP (XPDue);
        XPDue = 0;
		CashDue = 0;
		DataManager._dataManager.SaveGame();
	}

	public void EnableDeptUI(){ 
		alertIcon.transform.parent.gameObject.SetActive(true);
        constructionTimerText.enabled = true;
	}

	/// <summary>
	/// Hides every department panel, the alert and the construction text so the general panel can
	/// be shown alone; EnableDeptUI restores only the alert and the text.
	/// </summary>
	public void DisableDeptUI(){ 
        currentStaffPanel.SetActive(false);
        availableStaffPanel.SetActive(false);
		GeneralInformationPanel.SetActive(false);

		alertIcon.transform.parent.gameObject.SetActive(false);
        constructionTimerText.enabled = false;
	}
        

	 /// <summary>
	 /// Appends one Department element to the document root. Booleans are written as "True" or
	 /// "False" and numbers through ToString with the current culture, which LoadDepartment parses
	 /// back the same way. BedCapacity is written only for a Ward.
	 /// </summary>
	 public void SaveDepartment (XmlDocument xmlDoc) { 
        XmlElement departmentElement = xmlDoc.CreateElement("Department");
			departmentElement.SetAttribute("DeptID", DeptID.ToString());

			departmentElement.SetAttribute("IsActive", IsActive.ToString());

            departmentElement.SetAttribute("IsConstructing", IsConstructing.ToString());
            departmentElement.SetAttribute("ConstructionTimeLeft", ConstructionTimeLeft.ToString());

            departmentElement.SetAttribute("TotalGeneralTime", TotalGeneralTime.ToString());
			departmentElement.SetAttribute("CurrentGeneralTime", GeneralTime.ToString());
			departmentElement.SetAttribute("StartTimer", StartTimer.ToString());
			
			departmentElement.SetAttribute("cashDue", CashDue.ToString());
			departmentElement.SetAttribute("XPDue", XPDue.ToString());

			departmentElement.SetAttribute("CurrentStaff", CurrentStaff.ToString());

           departmentElement.SetAttribute("StaffID_H1", staffID_H1.ToString());
           departmentElement.SetAttribute("StaffID_H2", staffID_H2.ToString());
           departmentElement.SetAttribute("StaffID_H3", staffID_H3.ToString());

            if(DeptName == "Ward")
			    departmentElement.SetAttribute("BedCapacity", BedCapacity.ToString());

			departmentElement.SetAttribute("TaskID", taskId.ToString());
			departmentElement.SetAttribute("IsTaskRunning", isTaskRunning.ToString());

			xmlDoc.DocumentElement.AppendChild(departmentElement);
    }


	/// <summary>
	/// Reads the same attribute names SaveDepartment writes; a missing or malformed attribute makes
	/// Parse throw. IsActive is set before CurrentStaff so the staff setter can start the cycle,
	/// and the CurrentStaff setter may then override the StartTimer value loaded just before it.
	/// </summary>
	public void LoadDepartment (XmlElement e) {
		   
		   DeptID = int.Parse(e.GetAttribute("DeptID"));
           IsActive = bool.Parse(e.GetAttribute("IsActive"));
           IsConstructing = bool.Parse(e.GetAttribute("IsConstructing"));
           ConstructionTimeLeft = float.Parse(e.GetAttribute("ConstructionTimeLeft"));
           TotalGeneralTime = float.Parse(e.GetAttribute("TotalGeneralTime"));
           GeneralTime  = float.Parse(e.GetAttribute("CurrentGeneralTime"));
           StartTimer  = bool.Parse(e.GetAttribute("StartTimer"));
           
           CashDue = int.Parse(e.GetAttribute("cashDue"));
           XPDue = int.Parse(e.GetAttribute("XPDue"));
           
           CurrentStaff = int.Parse(e.GetAttribute("CurrentStaff"));

            StaffID_H1 = int.Parse(e.GetAttribute("StaffID_H1"));
            StaffID_H2 = int.Parse(e.GetAttribute("StaffID_H2"));
            StaffID_H3 = int.Parse(e.GetAttribute("StaffID_H3"));

            // DeptName is not read from the element, so this check depends on the name already set
            // on the component.
            if (DeptName == "Ward")
		   		BedCapacity = int.Parse(e.GetAttribute("BedCapacity"));

		   taskId = int.Parse(e.GetAttribute("TaskID"));
		   isTaskRunning = bool.Parse(e.GetAttribute("IsTaskRunning"));
	}
}
