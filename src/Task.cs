/*
 * A task card in the task list holds the task's definition, rewards, staff needs and status, and
 * draws its name and progress. CreateTask copies a template Task and saves the game, SaveTask
 * writes the task as attributes of one XML element, and LoadTask reads it back. StartTask starts
 * the work according to the task type, and Update draws progress from timers held on RequiredDept.
 * Property setters carry UI and lookup side effects, so copies and loads go through them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Task : MonoBehaviour
{
	// General Information
	[Header("General Information")]
	public int taskID;
	[SerializeField]
	private string taskName;
	[SerializeField]
	private string taskDesc;
	[SerializeField]
	private string type;

	// Reward Information
	[Header("Reward Information")]
	[SerializeField]
	private int cashReward;
	[SerializeField]
	private int levelUpReward;

	// Requirements Information
	[Header("Requirements Information")]
	[SerializeField]
	private int staffReqCount;
	[SerializeField]
	private string[] staffReqType;
	[SerializeField]
	private int currentAssignedStaff;
	[SerializeField]
	private int[] staffAssignedID;
	[SerializeField]
	private int deptReq_ID;
	[SerializeField]
	private int cashReq;

	// default department task, involves staff of the department
	public Department RequiredDept;

	public bool isTakesTime;
	public float totalTimeToComplete;

	[SerializeField]
	private string sceneName;

	// Status of the Task
	[Header("Status")]
	[SerializeField]
	private int status;

	// Rush Cost
	[Header("Rush")]
	public int RushCost;

	//GameObjects
	[Header("UI Items")]
	public Text taskName_txt;
	public Image progress_fill;
	public Text progress_txt;

	public GameObject highlighted;

	public float prog;

	/// <summary>
	/// The setter also writes taskName_txt, so that Text must be assigned before any copy or load.
	/// </summary>
	public string TaskName 
	{
		get { return taskName; }
		set { 
			taskName = value;
			taskName_txt.text = taskName;
		}
	}

	public string TaskDesc 
	{
		get { return taskDesc; }
		set { taskDesc = value; }
	}

	/// <summary>
	/// Only "Surgery" swaps the card image to the surgery sprite; every other type keeps the
	/// current sprite.
	/// </summary>
	public string Type 
	{
		get { return type; }
		set { 
			type = value; 
			if (type == "Surgery") {
				GetComponent<Image> ().sprite = TaskManager._taskManager.SurgerySprite;
			}		
		}
	}

	public int CashReward 
	{
		get { return cashReward; }
		set { cashReward = value; }
	}

	public int LevelUpReward 
	{
		get { return levelUpReward; }
		set { levelUpReward = value; }
	}

	public int StaffReqCount 
	{
		get { return staffReqCount; }
		set { staffReqCount = value; }
	}

	public string[] StaffReqType 
	{
		get { return staffReqType; }
		set { staffReqType = value; }
	}

	public int CurrentAssignedStaff 
	{
		get { return currentAssignedStaff; }
		set { currentAssignedStaff = value; }
	}

	public int[] StaffAssignedID 
	{
		get { return staffAssignedID; }
		set { staffAssignedID = value; }
	}

	/// <summary>
	/// Each set looks up RequiredDept in DataTypes from the new id, which keeps the department and
	/// the id in step.
	/// </summary>
	public int DeptReq_ID 
	{
		get { return deptReq_ID; }
		set { 
			deptReq_ID = value; 
			RequiredDept = DataTypes._dataTypes.GetDepartment (DeptReq_ID);
		}
	}

	public int CashReq {
		get { return cashReq; }
		set { cashReq = value; }
	}

	public string SceneName 
	{
		get { return sceneName; }
		set { sceneName = value; }
	}

	/// <summary>
	/// Setting 2 fills the bar and shows "100 % Complete"; any other value is stored with no UI
	/// change. LoadTask treats 3 as removed.
	/// </summary>
	public int Status 
	{
		get { return status; }
		set {
			status = value;
			if (status == 2) {
				progress_txt.text = "100 % Complete";
				progress_fill.fillAmount = 1f;
			}
		}
	}

	/// <summary>
	/// Copies a template task field by field through the property setters, so their text, sprite
	/// and department lookups run, then saves the game.
	/// </summary>
	public void CreateTask(GameObject incomingTask) 
	{
		Task newTask = incomingTask.GetComponent<Task> ();
		taskID = newTask.taskID;
		TaskName = newTask.TaskName;
		TaskDesc = newTask.TaskDesc;
		Type = newTask.Type;
		CashReward = newTask.CashReward;
		LevelUpReward = newTask.LevelUpReward;
		// The staff count comes from the template's StaffReqType length, not from its
		// StaffReqCount, and the assigned ids start as a new zeroed array of that size.
		StaffReqCount = newTask.StaffReqType.Length;
		StaffReqType = newTask.StaffReqType;
		StaffAssignedID = new int[StaffReqCount];
		DeptReq_ID = newTask.DeptReq_ID;
		CashReq = newTask.CashReq;
		isTakesTime = newTask.isTakesTime;
		totalTimeToComplete = newTask.totalTimeToComplete;
		Status = newTask.Status;
		RushCost = newTask.RushCost;

		DataManager._dataManager.SaveGame ();
	}

    /// <summary>
    /// Shows the highlight and pulses the card down to 0.9 scale and back to 1 with 0.15 s tweens,
    /// the second delayed by 0.1 s, then asks TaskManager to open this task's details.
    /// </summary>
    public void OpenTaskInformation() {
		highlighted.SetActive (true);
		iTween.ScaleTo (gameObject, iTween.Hash (
			"scale", new Vector3 (0.9f, 0.9f, 0.9f),
			"time", 0.15f,
			"islocal", true));

		iTween.ScaleTo (gameObject, iTween.Hash (
			"scale", Vector3.one,
			"time", 0.15f,
			"islocal", true,
			"delay", 0.1f));

		TaskManager._taskManager.OpenTaskInformation (this.gameObject);
    }

    /// <summary>
    /// Writes the status field directly, which skips the Status setter's UI, then runs the action
    /// for the task type. It finishes by telling TaskManager to mark the staff as assigned.
    /// </summary>
    public void StartTask() 
	{
		status = TaskState.working;
		if (RequiredDept != null) {
			RequiredDept.taskId = taskID;
		}

		if (Type == "Construct Department") {
			TopBar._topBar.DecreaseCash (CashReq);
			SelectionManager._selectionManager.ConstructDept (RequiredDept);
		} else if (Type == "Assign Staff") {
			// An Assign Staff task completes at once when the department already has staff;
			// otherwise it stays working.
			if (RequiredDept.CurrentStaff > 0) {
				Status = 2;
			}
		} else if (Type == "Self Surgery") {
			SelectionManager._selectionManager.StartDepartmentTaskTimer (RequiredDept, totalTimeToComplete);
		} else if (Type == "Surgery") {
			TopBar._topBar.DecreaseCash (CashReq);
			// LoadTask uses this id to match this task and apply the surgery result after the
			// scene change.
			MyConstants.task_id = taskID;
			StartCoroutine (ChangeScene ());
		}

		TaskManager._taskManager.ChangeStaffStatusToAssigned ();
	}

	/// <summary>
	/// Starts the fade, waits one second, then loads SceneName.
	/// </summary>
	IEnumerator ChangeScene() {
		Fade._Fade.FadeInFadeOut ();
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene (SceneName);
	}

    public void ChangeStatus(int status_no)
	{ 
		Status = status_no;
    }

    /// <summary>
    /// Progress is one minus the time left divided by totalTimeToComplete: 15 s left of 60 gives
    /// 0.75, shown as "75% Completed" with a three-quarter fill. Each frame also resets
    /// TimeController.timeAfterLastRun to 0.
    /// </summary>
    void Update()
	{
		float delta_t = TimeController.deltaTime;
		TimeController.timeAfterLastRun = 0d;

		if (Type == "Construct Department" && status == TaskState.working) {

			prog = 1f - (RequiredDept.ConstructionTimeLeft / totalTimeToComplete);
			progress_txt.text = Mathf.RoundToInt (prog * 100).ToString () + "% Completed";
			progress_fill.fillAmount = prog;

		}

		if (Type == "Self Surgery" && status == TaskState.working) {

			prog = 1f - (RequiredDept.TaskTimer / totalTimeToComplete);
			progress_txt.text = Mathf.RoundToInt (prog * 100).ToString () + "% Completed";
			progress_fill.fillAmount = prog;

		}
    }

	/// <summary>
	/// Appends one Task element to the root, so the document must already have a root element.
	/// Staff attributes (StaffType0.., StaffAssigned0.., StaffReqCount, CurrentStffAssigned) are
	/// written only for "Self Surgery".
	/// </summary>
	public void SaveTask(XmlDocument d) {
		XmlElement task = d.CreateElement("Task");

		task.SetAttribute ("TaskID", taskID.ToString());
		task.SetAttribute ("TaskName", TaskName);
		task.SetAttribute ("TaskDesc", TaskDesc);
		task.SetAttribute ("TaskType", Type);

		task.SetAttribute ("CashReward", CashReward.ToString());
		task.SetAttribute ("LevelUpReward", LevelUpReward.ToString());

		if (Type == "Self Surgery") {
			task.SetAttribute ("StaffReqCount", StaffReqCount.ToString());
			for (int i = 0; i < staffReqType.Length; i++) {
				task.SetAttribute ("StaffType" + Convert.ToString (i), staffReqType [i]);
			}
			for (int i = 0; i < StaffAssignedID.Length; i++) {
				task.SetAttribute ("StaffAssigned" + Convert.ToString (i), StaffAssignedID [i].ToString());
			}
			task.SetAttribute ("CurrentStffAssigned", CurrentAssignedStaff.ToString ());
		}

		task.SetAttribute ("DeptReqID", DeptReq_ID.ToString());
		task.SetAttribute ("CashReq", CashReq.ToString());
		task.SetAttribute ("isTakesTimes", isTakesTime.ToString());
		task.SetAttribute ("TotalTimeToComplete", totalTimeToComplete.ToString());
		task.SetAttribute ("SceneName", SceneName);
		task.SetAttribute ("Status", Status.ToString());

		d.DocumentElement.AppendChild (task);
	}

	/// <summary>
	/// Parses with int, bool and float Parse, so a missing or malformed attribute throws. Type is
	/// set first because the staff branch and the surgery check depend on it.
	/// </summary>
	public void LoadTask(XmlElement e) {
		taskID = int.Parse (e.GetAttribute ("TaskID"));
		TaskName = e.GetAttribute ("TaskName");
		TaskDesc = e.GetAttribute ("TaskDesc");
		Type = e.GetAttribute ("TaskType");

		cashReward = int.Parse(e.GetAttribute ("CashReward"));
		LevelUpReward = int.Parse (e.GetAttribute ("LevelUpReward"));

		if (Type == "Self Surgery") {
			StaffReqCount = int.Parse (e.GetAttribute ("StaffReqCount"));
			StaffReqType = new string[StaffReqCount];
			StaffAssignedID = new int[StaffReqCount];

			// The index comes from the attribute name after its prefix. "StaffType" is 9
			// characters and "StaffAssigned" is 13, so "StaffType2" fills index 2.
			// CurrentStffAssigned and StaffReqCount match neither prefix.
			foreach (XmlAttribute attribute in e.Attributes) {
				if (attribute.Name.Contains ("StaffType")) {
					int i = int.Parse (attribute.Name.Substring (9));
					StaffReqType [i] = attribute.Value;
				} else if (attribute.Name.Contains ("StaffAssigned")) {
					int i = int.Parse (attribute.Name.Substring (13));
					StaffAssignedID [i] = int.Parse (attribute.Value);
				}
			}
			CurrentAssignedStaff = int.Parse (e.GetAttribute ("CurrentStffAssigned"));
		} else {
			// Other task types carry no staff data, so the arrays are set to null.
			StaffReqCount = 0;
			StaffReqType = null;
			StaffAssignedID = null;
		}

		CashReq = int.Parse (e.GetAttribute ("CashReq"));
		DeptReq_ID = int.Parse (e.GetAttribute ("DeptReqID"));

		isTakesTime = bool.Parse (e.GetAttribute ("isTakesTimes"));
		totalTimeToComplete = float.Parse (e.GetAttribute ("TotalTimeToComplete"));
		Status = int.Parse (e.GetAttribute ("Status"));	
		SceneName = e.GetAttribute ("SceneName");

		// A Surgery task whose id matches MyConstants.task_id takes the surgery scene's result.
		// Success sets status 2, and failure keeps the saved status. Either way task_id goes back
		// to 0, so the result is applied only once.
		if (Type == "Surgery" && MyConstants.task_id != 0 && taskID == MyConstants.task_id) {
			if (MyConstants.isTaskSuccessful) {
				print ("Task Successful " + MyConstants.task_id);
				ChangeStatus (2);
				MyConstants.task_id = 0;
			} else {
				print ("task status" + Status);
				print ("Task Failed " + MyConstants.task_id);
				MyConstants.task_id = 0;
			}
		}

		// Status 3 removes the card once it has loaded.
		if (Status == 3) {
			Destroy (this.gameObject);
		}

	}

}
