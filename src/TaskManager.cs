/*
 * Runs a list of at most four tasks shown in a side panel, fed from DataTypes' task list by a
 * countdown in Update. Each created task raises TaskCount, whose setter turns the countdown and
 * its text off at four and back on below four. Opening a task fills the details popup, sets three
 * requirement flags for department, staff and cash, and then lets SetTaskButton choose and enable
 * one child of taskButton by task type and status. Staff are placed through the holder chosen with
 * TapHolder, and claiming pays the rewards, frees the department and staff, lowers TaskCount and
 * destroys the task object. Most changes end in DataManager.SaveGame, and SaveTaskManager and
 * LoadTaskManager store the count, the timer and the next task index as XML attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class TaskManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last; other scripts reach the manager
    /// through it.
    /// </summary>
    public static TaskManager _taskManager;
    public int currentTaskID;
    public GameObject TaskPopup_1, TaskPopup_2;

    public GameObject TheTask;
    [SerializeField] int taskCount;
    /// <summary>
    /// Besides storing the value, the setter refreshes the count text and switches task creation:
    /// at 4 or more canCreateTasks and the timer text are off, below 4 both are on. Example: with 3
    /// open tasks, CreateTask raises it to 4 and the countdown stops; a claim lowers it to 3 and
    /// the countdown resumes.
    /// </summary>
    public int TaskCount
    { get { return taskCount; }
        set
        {
            taskCount = value;
            taskCount_txt.text = taskCount.ToString();

            if (taskCount >= 4)
            {
                canCreateTasks = false;
                timerText.enabled = false;
            }
            else
            {
                canCreateTasks = true;
                timerText.enabled = true;
            }
        }
    }

    public Text taskCount_txt;

    //All Elements in TaskPopup 2
    [Header("Task UI - Popup 2")]
    public Text taskName2_txt;
    public Text taskDesc_txt;

    [Space(10)]
    public Text cash_txt;
    public Text level_txt;

    [Space(10)]
    public Text dept_req_txt;
    public GameObject dept_status;

    [Space(10)]
    public Text cash_req_txt;
    public GameObject cash_status;

    [Space(10)]
    public GameObject staff_status;
    public GameObject AllStaffHolders;

    /// <summary>
    /// Written by CheckDeptReq, CheckStaffReq, CheckCashReq or directly in OpenTaskInformation, and
    /// read only by ButtonInteractability, so they describe the last task checked until the next
    /// check.
    /// </summary>
    bool isDeptReqOkay;
    bool isStaffReqOkay;
    bool isCashReqOkay;

    [Space(10)]
    public Text timeToComplete_txt;

    [Space(10)]
    public GameObject taskButton;

    [Space(10)]
    public Sprite assignementSprite;
    public Sprite SurgerySprite;

    //Assign Staff Popup
    [Header("Assign Staff Popup")]
    public GameObject AssignStaffPopup;
    public GameObject staffIcon;
    public GameObject rushTaskPopup;

    /// <summary>
    /// Seconds left before the next task; Update counts it down and resets it to 600, and it is
    /// saved and loaded with the game.
    /// </summary>
    public float timeForNextTask;
    /// <summary>
    /// Index into DataTypes.TheTasks of the next task to create; GenerateTask stops creating once
    /// it reaches 15.
    /// </summary>
    public int currTaskIndex;

    public bool canCreateTasks;

    public Text timerText;

    public Task SelectedTask;
    /// <summary>
    /// The child of taskButton currently shown; SetTaskButton hides it before picking the next one.
    /// </summary>
    GameObject activeButton;

    /// <summary>
    /// Set by TapHolder and used by ShowAvailableStaff, AssignStaffToTask, UnassignStaffFromTask
    /// and DisableHolderButtons, so a holder must be tapped before those run.
    /// </summary>
    public GameObject currentStaffHolder;

    void Awake()
    {
        _taskManager = this;
    }

    // Use this for initialization
    void Start()
    {
        // Invoke calls by method name, so the string must match the method below; the check runs 5
        // seconds after start.
        Invoke("AppRunningForTheFirstTime", 5);
    }

    private void AppRunningForTheFirstTime()
    {
        // Only when the stored flag is not yet true: it sets the flag, turns creation on and
        // creates the first task at once instead of waiting for the countdown.
        if(!MyUtils.GetBool(MyConstants.IS_FIRST_TIME_APP))
        {
            MyUtils.SetBool(MyConstants.IS_FIRST_TIME_APP, true);
            this.canCreateTasks = true;
            GenerateTask();
        }
    }

    /// <summary>
    /// Clones the TheTask prefab into the list container, the first child of TaskPopup_1, and
    /// resets its scale; it neither counts nor saves the task.
    /// </summary>
    public GameObject InstantiateTask()
    {
        GameObject task_go = Instantiate(TheTask, TaskPopup_1.transform.GetChild(0));
        task_go.transform.localScale = Vector3.one;
        return task_go;
    }

    public void CreateTask(GameObject incomingTask)
    {
        // Clones the given object into the list, activates the clone and hands the source to its
        // Task.CreateTask; the TaskCount increment may stop further creation, and the game is
        // saved.
        GameObject task_go = Instantiate(incomingTask, TaskPopup_1.transform.GetChild(0));
        task_go.SetActive(true);
        task_go.GetComponent<Task>().CreateTask(incomingTask);
        TaskCount++;

        DataManager._dataManager.SaveGame();
    }

    //All Task UI - Information
    public void OpenTaskInformation(GameObject taskClicked)
    {
        SoundController._SC.PlayTabTap();

        // Only a different previously selected task loses its highlight, so clicking the same task
        // again keeps it.
        if(SelectedTask != null)
            if (SelectedTask.gameObject != taskClicked)
                SelectedTask.highlighted.SetActive(false);
             
        Task _taskScript = taskClicked.GetComponent<Task>();
        SelectedTask = _taskScript;

        TaskPopup_2.SetActive(true);
        iTween.MoveTo(TaskPopup_2, iTween.Hash("x", 445, "time", .3f, "easetype", iTween.EaseType.easeOutBack,"islocal",true));

        // Any open assign-staff popup slides away whenever another task's details open.
        StartCoroutine(CloseAssignTaskPopup());

        taskName2_txt.text = _taskScript.TaskName;
        taskDesc_txt.text = _taskScript.TaskDesc;

        cash_txt.text = _taskScript.CashReward.ToString();
        level_txt.text = _taskScript.LevelUpReward.ToString();

        // ClaimRewardAnimation scales these reward badges to zero, so they are restored here
        // before showing a new task.
        cash_txt.transform.parent.localScale = Vector3.one;
        level_txt.transform.parent.localScale = Vector3.one;

        timeToComplete_txt.text = Numbers.SecToString(Mathf.CeilToInt(_taskScript.totalTimeToComplete));

        // Every holder is hidden and cleared first; only as many as the task needs are shown again
        // below.
        foreach (Transform t in AllStaffHolders.transform)
        {
            t.gameObject.SetActive(false);

            t.GetComponent<Task_CurrentStaff>().assignedStaff = null;
            t.GetComponent<Task_CurrentStaff>().IsAssigned = false;
            t.GetComponent<Task_CurrentStaff>().hasTaskStarted = false;
        }

        // "Construct Department" and "Surgery" tasks hide the department row and count the
        // department as met.
        if (_taskScript.Type != "Construct Department" && _taskScript.Type != "Surgery")
        {
            dept_req_txt.transform.parent.gameObject.SetActive(true);

            CheckDeptReq(_taskScript.DeptReq_ID);
        }
        else
        {
            dept_req_txt.transform.parent.gameObject.SetActive(false);

            isDeptReqOkay = true;
        }

        if (_taskScript.StaffReqCount != 0)
        {
            AllStaffHolders.transform.parent.gameObject.SetActive(true);

            CheckStaffReq(_taskScript);

            // Holders are chosen by child index, so AllStaffHolders needs at least StaffReqCount
            // children.
            for (int i = 0; i < _taskScript.StaffReqCount; i++)
            {
                AllStaffHolders.transform.GetChild(i).gameObject.SetActive(true);
            }

            // This runs over the whole StaffAssignedID array rather than StaffReqCount; once the
            // task's status is no longer 0 each filled holder is marked as started.
            for (int i = 0; i < _taskScript.StaffAssignedID.Length; i++)
            {
                AllStaffHolders.transform.GetChild(i).GetComponent<Task_CurrentStaff>().AssignHolder(_taskScript.StaffAssignedID[i]);

                if (_taskScript.Status != 0)
                    AllStaffHolders.transform.GetChild(i).GetComponent<Task_CurrentStaff>().hasTaskStarted = true;
            }
        }
        else
        {
            AllStaffHolders.transform.parent.gameObject.SetActive(false);

            isStaffReqOkay = true;
        }
        
        // The cash row is hidden and counted as met when the task costs nothing or its status is
        // 2.
        if (_taskScript.CashReq != 0 && _taskScript.Status != 2)
        {
            cash_req_txt.transform.parent.gameObject.SetActive(true);

            cash_req_txt.text = _taskScript.CashReq.ToString();

            CheckCashReq(_taskScript);
        }
        else
        {
            cash_req_txt.transform.parent.gameObject.SetActive(false);

            isCashReqOkay = true;
        }

        if(_taskScript.isTakesTime)
        {
            // Child 4 of TaskPopup_2 is shown only for tasks that take time.
            TaskPopup_2.transform.GetChild(4).gameObject.SetActive(true);
        }
        else
        {
            TaskPopup_2.transform.GetChild(4).gameObject.SetActive(false);
        }

        // Called last because ButtonInteractability reads the three flags set above.
        SetTaskButton();
    }

    public void CheckCashReq(Task _taskScript)
    {
        // Cash equal to the cost is enough: with 500 cash and CashReq 500 the child 0 icon shows
        // and the flag is true; otherwise the child 1 icon shows.
        if (TopBar._topBar.Cash >= _taskScript.CashReq)
        {
            isCashReqOkay = true;
            
            cash_status.transform.GetChild(0).gameObject.SetActive(true);
            cash_status.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            cash_status.transform.GetChild(0).gameObject.SetActive(false);
            cash_status.transform.GetChild(1).gameObject.SetActive(true);
            isCashReqOkay = false;
        }
    }

    public void CheckStaffReq(Task _taskScript)
    {
        // Needs an exact match: with 2 required and 1 assigned the requirement is not met and the
        // child 1 icon shows.
        if (_taskScript.CurrentAssignedStaff == _taskScript.StaffReqCount)
        {
            isStaffReqOkay = true;
            
            staff_status.transform.GetChild(0).gameObject.SetActive(true);
            staff_status.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            staff_status.transform.GetChild(0).gameObject.SetActive(false);
            staff_status.transform.GetChild(1).gameObject.SetActive(true);
            isStaffReqOkay = false;

        }
    }

    /// <summary>
    /// Reads SelectedTask, so SelectedTask must already be set when this is called. Both status
    /// icons are hidden and the flag cleared first, so at most one is shown afterwards and a busy
    /// department is not taken as met.
    /// </summary>
    public void CheckDeptReq(int id)
    {
        foreach (Transform t in dept_status.transform)
            t.gameObject.SetActive(false);
        isDeptReqOkay = false;

        Department _departmentRequired = DataTypes._dataTypes.GetDepartment(id);
        dept_req_txt.text = _departmentRequired.DeptName;

        // An inactive department always fails. While the task is still at status 0 the department
        // must also have no running task; after that, being active is enough.
        if (_departmentRequired.IsActive)
        {
            if(SelectedTask.Status==0)
            {
                if (!_departmentRequired.isTaskRunning)
                {
                    dept_status.transform.GetChild(0).gameObject.SetActive(true);
                    isDeptReqOkay = true;
                }
            }
            else
            {
                dept_status.transform.GetChild(0).gameObject.SetActive(true);
                isDeptReqOkay = true;
            }         
        }
        else
        {
            dept_status.transform.GetChild(1).gameObject.SetActive(true);
            isDeptReqOkay = false;
        }

    }

    #region - Functions Relation to Task

    public void SetTaskButton()
    {
        // Reads SelectedTask before anything else, so a task must be selected when this is called.
        int status = SelectedTask.Status;

        // On the first call no button is shown yet, so child 0 becomes the default; a type or
        // status no branch below matches leaves activeButton unchanged, and that button is shown
        // again at the end.
        if(activeButton!=null)
            activeButton.SetActive(false);
        else
            activeButton = taskButton.transform.GetChild(0).gameObject;

        if (SelectedTask != null)
        {
            // Status 0 uses child 0 gated by the requirement flags, the working status shows child
            // 2 disabled, and status 2 shows child 2 enabled.
            if (SelectedTask.Type == "Construct Department")
            {
                if (status == 0)
                {
                    activeButton = taskButton.transform.GetChild(0).gameObject;
                    // This true is overwritten at once by ButtonInteractability, which decides
                    // from the flags.
                    activeButton.GetComponent<Button>().interactable = true;

                    ButtonInteractability();
                }
                else if (status == TaskState.working)
                {
                    activeButton = taskButton.transform.GetChild(2).gameObject;
                    activeButton.GetComponent<Button>().interactable = false;
                }

                if (status == 2)
                {
                    activeButton = taskButton.transform.GetChild(2).gameObject;
                    activeButton.GetComponent<Button>().interactable = true;
                }
            }
            
            else if (SelectedTask.Type == "Assign Staff")
            {              
                // Child 0 serves both the unstarted and the working states and stays gated by the
                // flags until status 2.
                if (status == 0 || status == TaskState.working)
                {
                    activeButton = taskButton.transform.GetChild(0).gameObject;
                    ButtonInteractability();
                }
                else if (status == 2)
                {
                    activeButton = taskButton.transform.GetChild(2).gameObject;
                    activeButton.GetComponent<Button>().interactable = true;
                }
            }

            else if (SelectedTask.Type == "Self Surgery")
            {
                if (status == 0)
                {
                    activeButton = taskButton.transform.GetChild(0).gameObject;
                    ButtonInteractability();
                }
                else if (status == TaskState.working)
                {
                    // Only this type shows child 1, enabled, while the task is working.
                    activeButton = taskButton.transform.GetChild(1).gameObject;
                    activeButton.GetComponent<Button>().interactable = true;
                }
                else if (status == 2)
                {
                    activeButton = taskButton.transform.GetChild(2).gameObject;
                    activeButton.GetComponent<Button>().interactable = true;
                }
            }

            else if (SelectedTask.Type == "Surgery")
            {
                if (status == 0 || status == TaskState.working)
                {
                    activeButton = taskButton.transform.GetChild(0).gameObject;
                    activeButton.GetComponent<Button>().interactable = true;
                    ButtonInteractability();
                }
                else if (status == 2)
                {
                    print("success");
                    activeButton = taskButton.transform.GetChild(2).gameObject;
                    activeButton.GetComponent<Button>().interactable = true;
                }
            }

            activeButton.SetActive(true);
        }
    }

    /// <summary>
    /// The button is enabled only when the department, staff and cash flags are all true.
    /// </summary>
    void ButtonInteractability()
    {
        if (isDeptReqOkay && isStaffReqOkay && isCashReqOkay)
        {
            activeButton.GetComponent<Button>().interactable = true;
        }
        else
            activeButton.GetComponent<Button>().interactable = false;
    }
    #endregion

    #region Assigning Staff
    public void TapHolder(GameObject holder)
    {
        currentStaffHolder = holder;
    }
    /// <summary>
    /// Moves the first and third holders out to local x of -200 and 200; MoveHoldersBack returns
    /// them to -150 and 150, so at least three holders must exist.
    /// </summary>
    public void MoveHoldersAway()
    {
        GameObject gO1 = AllStaffHolders.transform.GetChild(0).gameObject;
        GameObject gO2 = AllStaffHolders.transform.GetChild(2).gameObject;

        iTween.MoveTo(gO1, iTween.Hash("x", -200f, "time", .3f, "islocal", true));
        iTween.MoveTo(gO2, iTween.Hash("x", 200f, "time", .3f, "islocal", true));
    }

    public void MoveHoldersBack()
    {
        GameObject gO1 = AllStaffHolders.transform.GetChild(0).gameObject;
        GameObject gO2 = AllStaffHolders.transform.GetChild(2).gameObject;

        iTween.MoveTo(gO1, iTween.Hash("x", -150f, "time", .3f, "islocal", true));
        iTween.MoveTo(gO2, iTween.Hash("x", 150f, "time", .3f, "islocal", true));
    }

    public void DisableHolderButtons()
    {
        if (currentStaffHolder != null)
        {
            // Starts the coroutine by name on the holder's Task_CurrentStaff, so that component
            // must define DisableButtons.
            currentStaffHolder.GetComponent<Task_CurrentStaff>().StartCoroutine("DisableButtons");
        }
    }

    public void ShowAvailableStaff()
    {
        // The holder's sibling index picks the required designation from StaffReqType, so holder
        // order must match that array.
        int holderNo = currentStaffHolder.transform.GetSiblingIndex();

        Staff[] staffArray = DataTypes._dataTypes.staff;

        AssignStaffPopup.SetActive(true);
        iTween.MoveTo(AssignStaffPopup, iTween.Hash("x", 810, "time", .3f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));

        Transform availableStaffHolder = AssignStaffPopup.transform.GetChild(1).transform;
        AssignStaffPopup.transform.GetChild(2).GetComponent<Text>().text = SelectedTask.StaffReqType[holderNo];

        // Destroy is deferred to the end of the frame, so old icons stay children until then while
        // the new ones are added.
        foreach (Transform t in availableStaffHolder.transform)
        {
            Destroy(t.gameObject);
        }
        
        for (int i = 0; i < staffArray.Length; i++)
        {
            // Staff are listed only if they match the slot's designation, are active, are not
            // already assigned or placed on a task and have at least 20 energy.
            if (staffArray[i].Designation == SelectedTask.StaffReqType[holderNo] && staffArray[i].IsActive && !staffArray[i].IsAssigned && !staffArray[i].isAssignedToTask && staffArray[i].Energy >= 20)
            {
                GameObject staff_go = Instantiate(staffIcon, availableStaffHolder);
                staff_go.transform.localScale = Vector3.one;
                staff_go.GetComponent<Task_AvailableStaff>().SetStaff(staffArray[i]);
            }
        }
    }

    public void AssignStaffToTask(Staff staffToAssign)
    {
        // The holder's assignedStaff is read only after AssignHolder runs, and the slot in
        // StaffAssignedID is chosen by the holder's holderNo field.
        Task_CurrentStaff _task_CurrentHolder = currentStaffHolder.GetComponent<Task_CurrentStaff>();
        _task_CurrentHolder.AssignHolder(staffToAssign.StaffID);

        SelectedTask.StaffAssignedID[_task_CurrentHolder.holderNo] = staffToAssign.StaffID;
        SelectedTask.CurrentAssignedStaff++;
        _task_CurrentHolder.assignedStaff.isAssignedToTask = true;
        // The staff flag is rechecked before SetTaskButton so the button reflects the new count.
        CheckStaffReq(SelectedTask);
        SetTaskButton();
        DataManager._dataManager.SaveGame();
        StartCoroutine(CloseAssignTaskPopup());
    }

    public void UnassignStaffFromTask()
    {
        SoundController._SC.UnassignStaff();
        DisableHolderButtons();

        // The staff's isAssignedToTask is cleared before AssignHolder(0), because assignedStaff is
        // read through the holder before it is reset.
        Task_CurrentStaff _task_CurrentHolder = currentStaffHolder.GetComponent<Task_CurrentStaff>();
        MoveHoldersBack();

        _task_CurrentHolder.assignedStaff.isAssignedToTask = false;
        _task_CurrentHolder.AssignHolder(0);

        SelectedTask.StaffAssignedID[_task_CurrentHolder.holderNo] = 0;
        SelectedTask.CurrentAssignedStaff--;
        CheckStaffReq(SelectedTask);
        SetTaskButton();

        DataManager._dataManager.SaveGame();
    }

    /// <summary>
    /// Marks each holder with an assignment as started and sets both IsAssigned and
    /// isAssignedToTask on its staff; ClaimTask clears both later, and ShowAvailableStaff skips
    /// staff with either set. It does not save.
    /// </summary>
    public void ChangeStaffStatusToAssigned()
    {
        foreach(Transform t in AllStaffHolders.transform)
        {
            Task_CurrentStaff _staffIcon = t.GetComponent<Task_CurrentStaff>();

            if (_staffIcon.IsAssigned)
            {
                print("Assigning- " + _staffIcon.assignedStaff.StaffName);
                _staffIcon.hasTaskStarted = true;
                _staffIcon.assignedStaff.IsAssigned = true;

                _staffIcon.assignedStaff.isAssignedToTask = true;
            }
        }
    }

    #endregion

    /// <summary>
    /// Task.StartTask changes the task's state, the button is then rebuilt for the new status, both
    /// panels close and the game is saved.
    /// </summary>
    public void StartTask()
    {
        SelectedTask.StartTask();
        SetTaskButton();
        StartCoroutine(CloseTaskBar_E());
        DataManager._dataManager.SaveGame();
    }

    public void OpenRushTaskPopup()
    {
        rushTaskPopup.SetActive(true);
    }

    public void RushTask()
    {
        SoundController._SC.OkTap();
        // Nothing happens if hearts are below RushCost. A rush takes the hearts, ends the
        // department's task timer and moves the task straight to status 2.
        if (TopBar._topBar.Hearts >= SelectedTask.RushCost)
        {
            TopBar._topBar.DecreaseHearts(SelectedTask.RushCost);
            SelectedTask.RequiredDept.TaskTimer = 0;
            SelectedTask.ChangeStatus(2);
            SetTaskButton();
            rushTaskPopup.SetActive(false);
            DataManager._dataManager.SaveGame();
        }
    }

    /// <summary>
    /// Pays cash and XP, frees the required department when DeptReq_ID is not 0, and releases the
    /// staff in the first StaffReqCount slots.
    /// </summary>
    public void ClaimTask()
    {
        print("CLAIMING");
        SoundController._SC.PlayClaimReward();

        TopBar._topBar.IncreaseCash(SelectedTask.CashReward);
        TopBar._topBar.AddXP(SelectedTask.LevelUpReward);

        if(SelectedTask.DeptReq_ID!=0)
        {
            SelectedTask.RequiredDept.taskId = 0;
            SelectedTask.RequiredDept.isTaskRunning = false;
        }

        for (int i = 0; i < SelectedTask.StaffReqCount; i++)
        {
            // Each of those slots is looked up by ID, so every required slot is expected to hold
            // an assigned staff member.
            Staff s = DataTypes._dataTypes.GetStaff(SelectedTask.StaffAssignedID[i]);
            s.IsAssigned = false;
            s.isAssignedToTask = false;

            print("Deassigning- " + s.name);
        }

        // Going below 4 turns creation back on through the setter, and the countdown resumes from
        // the current timeForNextTask.
        TaskCount--;

        StartCoroutine(ClaimRewardAnimation());
    }

    /// <summary>
    /// Shrinks the cash badge, then 0.3 seconds later the level badge, then waits 0.5 seconds
    /// before closing the details.
    /// </summary>
    private IEnumerator ClaimRewardAnimation()
    {
        iTween.ScaleTo(cash_txt.transform.parent.gameObject, iTween.Hash("scale", Vector3.zero, "time", .3f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(level_txt.transform.parent.gameObject, iTween.Hash("scale", Vector3.zero, "time", .3f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        yield return new WaitForSeconds(0.5f);

        // StartCoroutine runs CloseTaskInformation_E up to its first yield at once, so it reads
        // SelectedTask.highlighted before DestroyImmediate removes the object below.
        StartCoroutine(CloseTaskInformation_E());

        // SelectedTask still refers to the destroyed object after this until another task is
        // opened.
        DestroyImmediate(SelectedTask.gameObject);

        DataManager._dataManager.SaveGame();
    }

    //Task Bar Open and Close
    public void OpenTaskBar()
    {
        StartCoroutine(OpenTaskBar_E());
    }

    IEnumerator OpenTaskBar_E()
    {
        SoundController._SC.ButtonTap();

        // Slides the task list to local x 100; the wait afterwards has nothing after it to delay.
        iTween.MoveTo(TaskPopup_1, iTween.Hash("x", 100, "time", .3f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));

        yield return new WaitForSeconds(.2f);
    }

    public void CloseTaskBar()
    {
        StartCoroutine(CloseTaskBar_E());
    }

    /// <summary>
    /// Closes in sequence: clear the highlight, slide the assign popup away and hide it, slide the
    /// details popup to -245 and hide it, then slide the list out.
    /// </summary>
    IEnumerator CloseTaskBar_E()
    {
        if (SelectedTask != null)
        {
            SelectedTask.highlighted.SetActive(false);
        }

        iTween.MoveTo(AssignStaffPopup, iTween.Hash("x", 445, "time", .3f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        yield return new WaitForSeconds(.2f);

        AssignStaffPopup.SetActive(false);

        SoundController._SC.CloseTap();
        iTween.MoveTo(TaskPopup_2, iTween.Hash("x", -245, "time", .3f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        yield return new WaitForSeconds(.2f);
        TaskPopup_2.SetActive(false);
        // Snapping x to -245 means the next OpenTaskInformation tween always starts from the same
        // closed position.
        TaskPopup_2.transform.localPosition = new Vector2(-245, TaskPopup_2.transform.localPosition.y);

        iTween.MoveTo(TaskPopup_1, iTween.Hash("x", -245, "time", .25f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
    }

    /// <summary>
    /// Slides the assign-staff popup to x 445 and hides it 0.2 seconds later, before the 0.3-second
    /// tween finishes.
    /// </summary>
    IEnumerator CloseAssignTaskPopup()
    {
        iTween.MoveTo(AssignStaffPopup, iTween.Hash("x", 445, "time", .3f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        yield return new WaitForSeconds(.2f);

        AssignStaffPopup.SetActive(false);
    }

    public void CloseTaskInformation()
    {
        StartCoroutine(CloseTaskInformation_E());
    }

    /// <summary>
    /// Like CloseTaskBar_E but leaves the task list open; it reads SelectedTask.highlighted, so a
    /// task must be selected.
    /// </summary>
    IEnumerator CloseTaskInformation_E()
    {
        SoundController._SC.CloseTap();
        SelectedTask.highlighted.SetActive(false);

        iTween.MoveTo(AssignStaffPopup, iTween.Hash("x", 445, "time", .3f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        yield return new WaitForSeconds(.2f);

        AssignStaffPopup.SetActive(false);

        iTween.MoveTo(TaskPopup_2, iTween.Hash("x", -245, "time", .3f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        yield return new WaitForSeconds(.2f);
        TaskPopup_2.SetActive(false);
        TaskPopup_2.transform.localPosition = new Vector2(-245, TaskPopup_2.transform.localPosition.y);
    }

    //For Generating Tasks
    public void GenerateTask()
    {
        print("Generating a task");
        // Creates nothing once four tasks are open or all 15 entries are used; then the timer text
        // is hidden and canCreateTasks stays false, so the countdown stays stopped. Example: at
        // currTaskIndex 15 no further task is ever created.
        if (TaskCount < 4 && currTaskIndex < 15)
        {
            CreateTask(DataTypes._dataTypes.TheTasks[currTaskIndex]);
            currTaskIndex++;

            // Sets the same value the TaskCount setter already set inside CreateTask.
            canCreateTasks = TaskCount < 4;
            DataManager._dataManager.SaveGame();
        }
        else
        {
            timerText.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown runs only while canCreateTasks is true. At zero it turns creation off,
        // resets the wait to 600 seconds and creates the task 2 seconds later. GenerateTask turns
        // creation back on below 4 tasks, so one expiry produces one task.
        float deltaT = TimeController.deltaTime;

        if (canCreateTasks)
        {
            if (timeForNextTask > 0)
            {
                timeForNextTask -= deltaT;
                TimeController.timeAfterLastRun = 0; //Delta update manually reset to 0 to avoid time lag.
                timerText.text = "Next Task in\n" + Numbers.SecToString(Mathf.CeilToInt(timeForNextTask));
            }
            else
            {
                canCreateTasks = false;
                timeForNextTask = 600;
                // Invoke calls by name, so the string must match GenerateTask; the 2-second delay
                // runs while creation is off.
                Invoke("GenerateTask", 2);
            }
        }
    }

    //For Saving the task elements
    public void SaveTaskManager(XmlDocument d)
    {
        // Writes the count, the timer and the next index as attributes of one TaskManager element
        // appended to the document root; LoadTaskManager reads the same names back.
        XmlElement e1 = d.CreateElement("TaskManager");
        e1.SetAttribute("TaskCount", TaskCount.ToString());
        e1.SetAttribute("timeForNextTask", timeForNextTask.ToString());
        e1.SetAttribute("currTaskIndex", currTaskIndex.ToString());

        d.DocumentElement.AppendChild(e1);
    }

    public void LoadTaskManager(XmlElement e)
    {
        // Set through the property so the loaded count also restores the count text and
        // canCreateTasks; a missing attribute gives an empty string, which int.Parse rejects with
        // an exception.
        TaskCount = int.Parse(e.GetAttribute("TaskCount"));
        currTaskIndex = int.Parse(e.GetAttribute("currTaskIndex"));

        timeForNextTask = float.Parse(e.GetAttribute("timeForNextTask"));
    }
}
