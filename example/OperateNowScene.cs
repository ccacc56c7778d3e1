using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The hospital, "operateNow": the managers, the top bar, the task bar and task popups with the 15
/// task templates, the department popups, the staff and the departments (world objects with their own
/// panels). BuildExtras (OperateNowExtras.cs) adds the staff, store, rate, sound and view pieces.
/// Main paths: Canvas/TaskIcon, Canvas/TaskPopup_1/Tasks/#N, Canvas/TaskPopup_2/TaskButton/Start|Rush|Claim,
/// Hospital/Theatre/UI/General/Speedup, Hospital/Emergency/UI/Staff/Holder1, Staff/Nurse2.
/// </summary>
public static partial class OperateNowScene
{
	static partial void BuildExtras(GameObject canvas, SelectionManager selection, DataTypes data, GameObject doctorIcon, Camera camera);

	public static void Build()
	{
		// At the default position that SelectionManager returns the camera to.
		Camera camera = StartScenes.Camera(0f);
		Kit.Add<EventSystem>(Kit.Obj("EventSystem"));
		GameObject prefabs = Kit.Obj("Prefabs");
		prefabs.SetActive(false);

		DataTypes data = Kit.Add<DataTypes>(Kit.Obj("DataTypes"));
		Kit.Add<DataManager>(Kit.Obj("DataManager"));
		TaskManager tm = Kit.Add<TaskManager>(Kit.Obj("TaskManager"));
		SelectionManager sel = Kit.Add<SelectionManager>(Kit.Obj("SelectionManager"));
		Kit.Add<IsCameraPanning>(Kit.Obj("IsCameraPanning"));
		sel.myCamera = camera.gameObject;

		GameObject canvas = Kit.Obj("Canvas");
		BuildTopBar(canvas);
		BuildTasks(canvas, prefabs, tm, data);
		BuildDeptPopups(canvas, sel);

		GameObject taskIcon = Kit.Button("TaskIcon", canvas, tm, "OpenTaskBar", null, -850f, 300f).gameObject;
		tm.taskCount_txt = Kit.Text("Count", taskIcon, "0");
		GameObject storeIcon = Kit.Button("StoreIcon", canvas, sel, "OpenStorePopup", null, 850f, 300f).gameObject;
		GameObject doctorIcon = Kit.Obj("DoctorIcon", canvas, -850f, -400f);
		GameObject assignGo = Kit.Obj("AssignStaffIcon", canvas, 850f, -400f);
		AssignStaffIcon assign = Kit.Add<AssignStaffIcon>(assignGo);
		Kit.Add<Image>(assignGo).sprite = Kit.Placeholder("AssignStaffIcon");
		Kit.Add<Button>(assignGo).onClick.AddPersistentListener(assign, "AssignStaffToDepartment");
		assign.pressed_sprite = Kit.Image("Pressed", assignGo).gameObject;
		assign.pressed_sprite.SetActive(false);
		assign.TaskIcon = taskIcon;
		assign.DoctorIcon = doctorIcon;
		assign.StoreIcon = storeIcon;

		data.staff = BuildStaff();
		GameObject hospital = Kit.Obj("Hospital");
		Department ward = Dept(hospital, assign, data.staff, "Ward", 1, "Ward", -5.5f, 2.5f, 0f, 0, 2, 90f, 0, 1);
		Kit.Set(ward, "bedCapacity", 10);
		data.depts = new Department[]
		{
			ward,
			Dept(hospital, assign, data.staff, "Emergency", 2, "Emergency", 0f, 2.5f, 0f, 0, 3, 60f, 50, 5),
			Dept(hospital, assign, data.staff, "RestRoom", 3, "Rest Room", 5.5f, 2.5f, 0f, 0, 3, 60f, 0, 0),
			Dept(hospital, assign, data.staff, "Theatre", 4, "Operating Theatre", -3f, -2.5f, 60f, 6, 3, 120f, 120, 0),
			Dept(hospital, assign, data.staff, "Lab", 5, "Laboratory", 3f, -2.5f, 120f, 15, 2, 90f, 80, 0),
		};
		sel.DeptUpgradePopup.GetComponent<DeptUpgrade>().wardDept = ward;

		BuildExtras(canvas, sel, data, doctorIcon, camera);
	}

	static void BuildTopBar(GameObject canvas)
	{
		GameObject go = Kit.Obj("TopBar", canvas, 0f, 500f);
		TopBar top = Kit.Add<TopBar>(go);
		top.levelNo_txt = Kit.Text("Level", go, "Level 0", -700f);
		top.level_bar = Kit.Image("LevelBar", go, -500f);
		top.level_bar.fillAmount = 0f;
		top.cashIcon = Kit.Image("CashIcon", go, -200f).gameObject;
		top.cash_txt = Kit.Text("Cash", go, "300", -150f);
		top.heartIcon = Kit.Image("HeartIcon", go, 0f).gameObject;
		top.hearts_txt = Kit.Text("Hearts", go, "10", 50f);
		top.staffCount_txt = Kit.Text("StaffCount", go, "5", 250f);
		top.patientCount_txt = Kit.Text("Patients", go, "0", 450f);
		Kit.Set(top, "cash", 300);
		Kit.Set(top, "hearts", 10);
		Kit.Set(top, "coffees", 3);
		Kit.Set(top, "energyDrinks", 1);
		Kit.Set(top, "staffCount", 5);
	}

	/// <summary>Requirement rows hold a status object whose child 0 shows "met" and child 1 "not met".</summary>
	static GameObject Status(GameObject row)
	{
		GameObject status = Kit.Obj("Status", row, 150f);
		Kit.Image("Met", status).gameObject.SetActive(false);
		Kit.Image("NotMet", status).gameObject.SetActive(false);
		return status;
	}

	/// <summary>A staff picture whose child 0/0 is the energy text and child 1 the energy bar.</summary>
	static Image StaffPicture(GameObject parent)
	{
		Image picture = Kit.Image("Picture", parent);
		Kit.Text("Text", Kit.Obj("Energy", picture.gameObject, 0f, -40f), "");
		Kit.Image("Bar", picture.gameObject, 0f, -60f);
		return picture;
	}

	static void BuildTasks(GameObject canvas, GameObject prefabs, TaskManager tm, DataTypes data)
	{
		tm.timeForNextTask = 600f;
		tm.assignementSprite = Kit.Placeholder("AssignmentTask");
		tm.SurgerySprite = Kit.Placeholder("SurgeryTask");

		// The task bar: child 0 holds the tasks.
		GameObject bar = Kit.Obj("TaskPopup_1", canvas, -245f, 0f);
		data.AllTasks = Kit.Obj("Tasks", bar).transform;
		Kit.Button("Close", bar, tm, "CloseTaskBar", null, 0f, -400f);
		tm.timerText = Kit.Text("Timer", bar, "Next Task in\n10M ", 0f, 400f);
		tm.TaskPopup_1 = bar;

		// The task's details: child 4 is the time row, shown for tasks that take time.
		GameObject info = Kit.Obj("TaskPopup_2", canvas, -245f, 0f);
		tm.TaskPopup_2 = info;
		tm.taskName2_txt = Kit.Text("Name", info, "", 0f, 350f);
		tm.taskDesc_txt = Kit.Text("Desc", info, "", 0f, 280f);
		tm.cash_txt = Kit.Text("Text", Kit.Obj("CashReward", info, -100f, 200f));
		tm.level_txt = Kit.Text("Text", Kit.Obj("XPReward", info, 100f, 200f));
		tm.timeToComplete_txt = Kit.Text("Text", Kit.Obj("Time", info, 0f, 130f));
		GameObject deptRow = Kit.Obj("DeptReq", info, 0f, 60f);
		tm.dept_req_txt = Kit.Text("Text", deptRow);
		tm.dept_status = Status(deptRow);
		GameObject cashRow = Kit.Obj("CashReq", info, 0f, 0f);
		tm.cash_req_txt = Kit.Text("Text", cashRow);
		tm.cash_status = Status(cashRow);
		GameObject staffRow = Kit.Obj("StaffReq", info, 0f, -100f);
		tm.staff_status = Status(staffRow);
		tm.AllStaffHolders = Kit.Obj("Holders", staffRow);
		for (int i = 0; i < 3; i++)
			TaskHolder(tm, i);
		GameObject buttons = Kit.Obj("TaskButton", info, 0f, -250f);
		Kit.Button("Start", buttons, tm, "StartTask").gameObject.SetActive(false);
		Kit.Button("Rush", buttons, tm, "OpenRushTaskPopup").gameObject.SetActive(false);
		Kit.Button("Claim", buttons, tm, "ClaimTask").gameObject.SetActive(false);
		tm.taskButton = buttons;
		Kit.Button("Close", info, tm, "CloseTaskInformation", null, 200f, 350f);
		info.SetActive(false);

		// The list of free staff for a task holder: child 1 the list, child 2 the designation.
		GameObject pick = Kit.Obj("AssignStaffPopup", canvas, 445f, 0f);
		Kit.Text("Title", pick, "Choose staff");
		Kit.Obj("List", pick);
		Kit.Text("Designation", pick);
		pick.SetActive(false);
		tm.AssignStaffPopup = pick;
		Button icon = Kit.Button("StaffIcon", prefabs, null, null);
		Task_AvailableStaff available = Kit.Add<Task_AvailableStaff>(icon.gameObject);
		icon.onClick.AddPersistentListener(available, "AssignStaffToTask");
		Kit.Image("Picture", icon.gameObject);
		available.energyText = Kit.Text("Energy", icon.gameObject, "", 0f, -40f);
		available.enegyBar = Kit.Image("Bar", icon.gameObject, 0f, -60f);
		tm.staffIcon = icon.gameObject;

		GameObject rush = Kit.Obj("RushPopup", canvas);
		RushTask rt = Kit.Add<RushTask>(rush);
		rt.rushCost_txt = Kit.Text("Cost", rush);
		Kit.Button("Rush", rush, rt, "Rush", null, -100f, -100f);
		Kit.Button("Cancel", rush, rt, "Cancel", null, 100f, -100f);
		rush.SetActive(false);
		tm.rushTaskPopup = rush;

		tm.TheTask = TaskObject(prefabs, "Task").gameObject;
		GameObject templates = Kit.Obj("Tasks", prefabs);
		data.TheTasks = new GameObject[]
		{
			Template(templates, 1, "Build the Operating Theatre", "Build a theatre for surgeries.", "Construct Department", 4, 150, 60f, 200, 45, 0, ""),
			Template(templates, 2, "Stitch a Cut", "A nurse and a doctor treat a patient in the Emergency.", "Self Surgery", 2, 0, 60f, 150, 30, 8, "", "Nurse", "Doctor"),
			Template(templates, 3, "Staff the Theatre", "Put staff in the Operating Theatre.", "Assign Staff", 4, 0, 0f, 50, 20, 0, ""),
			Template(templates, 4, "Skin Surgery", "Treat a patient's skin yourself.", "Surgery", 0, 50, 0f, 300, 50, 0, "SkinSurgery"),
			Template(templates, 5, "Build the Laboratory", "Build a laboratory for tests.", "Construct Department", 5, 300, 120f, 250, 60, 0, ""),
			Template(templates, 6, "Staff the Laboratory", "Put staff in the Laboratory.", "Assign Staff", 5, 0, 0f, 60, 20, 0, ""),
			Template(templates, 7, "Bone Surgery", "Mend a broken leg yourself.", "Surgery", 0, 100, 0f, 400, 60, 0, "BoneSurgery"),
			Template(templates, 8, "Emergency Team", "Three staff treat a crash victim.", "Self Surgery", 2, 0, 90f, 250, 40, 10, "", "Doctor", "Nurse", "Surgeon"),
			Template(templates, 9, "Night Round", "A nurse checks the patients of the Ward.", "Self Surgery", 1, 0, 60f, 120, 30, 6, "", "Nurse"),
			Template(templates, 10, "Burn Care", "Treat a burn yourself.", "Surgery", 0, 80, 0f, 350, 60, 0, "SkinSurgery"),
			Template(templates, 11, "More Hands", "Staff the Emergency.", "Assign Staff", 2, 0, 0f, 60, 20, 0, ""),
			Template(templates, 12, "Blood Tests", "Two doctors run tests in the Laboratory.", "Self Surgery", 5, 0, 90f, 200, 40, 10, "", "Doctor", "Doctor"),
			Template(templates, 13, "Fracture", "Set a fractured arm yourself.", "Surgery", 0, 120, 0f, 450, 70, 0, "BoneSurgery"),
			Template(templates, 14, "Transplant", "The whole team operates in the Theatre.", "Self Surgery", 4, 0, 120f, 400, 60, 15, "", "Surgeon", "Nurse", "Doctor"),
			Template(templates, 15, "Skin Graft", "Graft new skin yourself.", "Surgery", 0, 150, 0f, 500, 80, 0, "SkinSurgery"),
		};
	}

	/// <summary>A task's holder in TaskPopup_2: child 0 the picture's parent, child 1 the tick and cross.</summary>
	static void TaskHolder(TaskManager tm, int no)
	{
		Button b = Kit.Button("Holder" + (no + 1), tm.AllStaffHolders, null, null, null, -150f + 150f * no);
		Task_CurrentStaff h = Kit.Add<Task_CurrentStaff>(b.gameObject);
		b.onClick.AddPersistentListener(h, "TapStaffHolder");
		h.holderNo = no;
		GameObject icon = Kit.Obj("Icon", b.gameObject);
		h.assignedStaff_GO = StaffPicture(icon);
		icon.SetActive(false);
		h.holderOptions = Kit.Obj("Options", b.gameObject);
		Button tick = Kit.Button("Tick", h.holderOptions, tm, "DisableHolderButtons");
		tick.onClick.AddPersistentListener(tm, "MoveHoldersBack");
		tick.gameObject.SetActive(false);
		Kit.Button("Cross", h.holderOptions, tm, "UnassignStaffFromTask").gameObject.SetActive(false);
	}

	/// <summary>A task entry of the task bar; a click opens its details.</summary>
	static Task TaskObject(GameObject parent, string name)
	{
		Button b = Kit.Button(name, parent, null, null);
		Task t = Kit.Add<Task>(b.gameObject);
		b.onClick.AddPersistentListener(t, "OpenTaskInformation");
		t.taskName_txt = Kit.Text("Name", b.gameObject);
		t.progress_fill = Kit.Image("Fill", b.gameObject, 0f, -30f);
		t.progress_fill.fillAmount = 0f;
		t.progress_txt = Kit.Text("Progress", b.gameObject, "", 0f, -30f);
		t.highlighted = Kit.Image("Highlighted", b.gameObject).gameObject;
		t.highlighted.SetActive(false);
		return t;
	}

	static GameObject Template(GameObject parent, int id, string name, string desc, string type, int dept, int cashReq, float time,
		int cash, int xp, int rush, string scene, params string[] staff)
	{
		Task t = TaskObject(parent, "Task" + id);
		t.taskID = id;
		t.taskName_txt.text = name;
		Kit.Set(t, "taskName", name);
		Kit.Set(t, "taskDesc", desc);
		Kit.Set(t, "type", type);
		Kit.Set(t, "cashReward", cash);
		Kit.Set(t, "levelUpReward", xp);
		Kit.Set(t, "staffReqCount", staff.Length);
		Kit.Set(t, "staffReqType", staff);
		Kit.Set(t, "staffAssignedID", new int[staff.Length]);
		Kit.Set(t, "deptReq_ID", dept);
		Kit.Set(t, "cashReq", cashReq);
		Kit.Set(t, "sceneName", scene);
		t.isTakesTime = time > 0f;
		t.totalTimeToComplete = time;
		t.RushCost = rush;
		return t.gameObject;
	}

	static void BuildDeptPopups(GameObject canvas, SelectionManager sel)
	{
		GameObject details = Kit.Obj("DeptDetailsPopup", canvas);
		DepartmentDetails dd = Kit.Add<DepartmentDetails>(details);
		dd.name_text = Kit.Text("Name", details, "", 0f, 200f);
		dd.status_text = Kit.Text("Status", details, "", 0f, 100f);
		dd.staff_text = Kit.Text("Staff", details, "", 0f, 0f);
		dd.patients_text = Kit.Text("Patients", details, "", 0f, -100f);
		dd.earnings_text = Kit.Text("Earnings", details, "", 0f, -200f);
		Kit.Button("Cancel", details, dd, "CancelButton", null, 300f, 250f);
		details.SetActive(false);
		sel.DeptDetailsPopup = details;

		GameObject upgrade = Kit.Obj("DeptUpgradePopup", canvas);
		DeptUpgrade du = Kit.Add<DeptUpgrade>(upgrade);
		du.upgrade_cost = 100;
		du.bed_from = Kit.Text("BedFrom", upgrade, "", -100f, 100f);
		du.bed_to = Kit.Text("BedTo", upgrade, "", 100f, 100f);
		du.time_from = Kit.Text("TimeFrom", upgrade, "", -100f, 0f);
		du.time_to = Kit.Text("TimeTo", upgrade, "", 100f, 0f);
		Kit.Text("Cost", upgrade, (du.upgrade_cost * 2).ToString(), 0f, -100f);
		Kit.Button("Upgrade", upgrade, du, "UpgradeButton", null, 0f, -200f);
		Kit.Button("Close", upgrade, du, "Close", null, 300f, 250f);
		upgrade.SetActive(false);
		sel.DeptUpgradePopup = upgrade;

		GameObject speedup = Kit.Obj("SpeedupPopup", canvas);
		SpeedupConstruction sc = Kit.Add<SpeedupConstruction>(speedup);
		sc.speedupCost = Kit.Text("Cost", speedup);
		Kit.Button("Speedup", speedup, sc, "speedup", null, -100f, -100f);
		Kit.Button("Cancel", speedup, sc, "Cancel", null, 100f, -100f);
		speedup.SetActive(false);
		sel.SpeedupPopup = speedup;
	}

	/// <summary>Staff IDs 1..10; TopBar.StaffUnlock opens the locked ones at levels 1, 3, 7, 12 and 18, in this order.</summary>
	static Staff[] BuildStaff()
	{
		GameObject root = Kit.Obj("Staff");
		return new Staff[]
		{
			NewStaff(root, 1, "Nurse1", "Anna Reed", "Nurse", true, 4, 3, 5),
			NewStaff(root, 2, "Doctor1", "Ben Carter", "Doctor", true, 5, 4, 3),
			NewStaff(root, 3, "Surgeon1", "Clara Voss", "Surgeon", true, 5, 5, 5),
			NewStaff(root, 4, "Nurse2", "Dora Lane", "Nurse", true, 3, 5, 5),
			NewStaff(root, 5, "Doctor2", "Eric Hale", "Doctor", true, 4, 4, 4),
			NewStaff(root, 6, "Nurse3", "Fay Moss", "Nurse", false, 4, 4, 4),
			NewStaff(root, 7, "Doctor3", "Gus Pike", "Doctor", false, 5, 4, 5),
			NewStaff(root, 8, "Surgeon2", "Hana Rudd", "Surgeon", false, 5, 5, 5),
			NewStaff(root, 9, "Nurse4", "Ida Stone", "Nurse", false, 5, 5, 4),
			NewStaff(root, 10, "Doctor4", "Jon Wells", "Doctor", false, 5, 5, 5),
		};
	}

	static Staff NewStaff(GameObject root, int id, string obj, string name, string designation, bool active, int skills, int dedication, int empathy)
	{
		Staff s = Kit.Add<Staff>(Kit.Obj(obj, root));
		Kit.Set(s, "staffID", id);
		Kit.Set(s, "isActive", active);
		Kit.Set(s, "staffName", name);
		Kit.Set(s, "designation", designation);
		Kit.Set(s, "energy", 100f);
		Kit.Set(s, "totalEnergy", 100f);
		s.skills = skills;
		s.dedication = dedication;
		s.empathy = empathy;
		s.staffPicture_holder = Kit.Placeholder(obj + "_holder");
		s.staffPicture_collection = Kit.Placeholder(obj + "_collection");
		s.staffPicture_details = Kit.Placeholder(obj + "_details");
		s.staffPicture_store = Kit.Placeholder(obj + "_store");
		return s;
	}

	/// <summary>
	/// A department: a world sprite with a box collider, its door, and its UI: UI/General (the panel:
	/// Info, Cancel, Speedup, Upgrade), UI/Alert/Icon, UI/Timer, UI/TaskTimer, UI/Construction, UI/Cash,
	/// UI/Staff (holders Holder1..3) and UI/AvailableStaff/List (a row per staff member, named as the staff).
	/// A department still to build has a construction time; staffId puts that staff member in holder 1.
	/// </summary>
	static Department Dept(GameObject hospital, AssignStaffIcon assign, Staff[] staff, string name, int id, string deptName,
		float x, float y, float build, int speedupCost, int capacity, float cycle, int cashReward, int staffId)
	{
		bool active = build == 0f;
		GameObject go = Kit.Sprite(name, hospital, x, y, 4f, 3f).gameObject;
		Department d = Kit.Add<Department>(go);
		Kit.Set(d, "deptID", id);
		Kit.Set(d, "deptName", deptName);
		Kit.Set(d, "isActive", active);
		Kit.Set(d, "isConstructed", active);
		Kit.Set(d, "status", active ? "Lacking Staff" : "Not Built");
		Kit.Set(d, "constructionTimeLeft", build);
		Kit.Set(d, "totalGeneralTime", cycle);
		Kit.Set(d, "generalTime", cycle);
		Kit.Set(d, "totalStaffCapacity", capacity);
		d.speedUpConstructionCost = speedupCost;
		d.cashReward = cashReward;
		d.cameraZoomPos = new Vector2(x, y);
		d.deptDoor = Kit.Sprite("Door", go, 0f, -1f).gameObject;
		d.deptDoor.SetActive(!active);

		// The department's UI is a world-space canvas: children are placed in pixels, 100 to a world unit.
		GameObject ui = Kit.Obj("UI", go);
		ui.transform.localScale = new Vector3(0.01f, 0.01f, 1f);
		GameObject general = Kit.Obj("General", ui);
		DeptGeneralPanel panel = Kit.Add<DeptGeneralPanel>(general);
		Kit.Button("Info", general, panel, "info", null, -80f);
		Kit.Button("Cancel", general, panel, "cancel", null, 80f);
		Kit.Button("Speedup", general, panel, "speedup").gameObject.SetActive(!active);
		Kit.Button("Upgrade", general, panel, "upgrade").gameObject.SetActive(active && deptName == "Ward");
		general.SetActive(false);
		d.GeneralInformationPanel = general;

		GameObject alert = Kit.Obj("Alert", ui, 150f, 120f);
		Button icon = Kit.Button("Icon", alert, assign, "TapAlertIcon", d);
		icon.GetComponent<Image>().enabled = active && staffId == 0;
		d.alertIcon = icon.gameObject;
		d.timerText = Kit.Text("Timer", ui, "", 0f, 120f);
		d.timerText.gameObject.SetActive(false);
		d.taskTimer_txt = Kit.Text("TaskTimer", ui, "", 0f, 60f);
		d.taskTimer_txt.gameObject.SetActive(false);
		d.constructionTimerText = Kit.Text("Construction", ui);
		d.constructionTimerText.gameObject.SetActive(false);
		d.cashButton = Kit.Button("Cash", ui, d, "GetCashReward", null, -150f, 120f);
		d.cashButton.interactable = false;
		TweenScale pulse = Kit.Add<TweenScale>(d.cashButton.gameObject);
		pulse.to = new Vector3(1.2f, 1.2f, 1f);
		pulse.enabled = false;

		GameObject holders = Kit.Obj("Staff", ui, 0f, -200f);
		Kit.Add<Dept_StaffHolderParent>(holders).holders = holders;
		for (int i = 1; i <= 3; i++)
			DeptHolder(holders, i);
		holders.SetActive(false);
		d.currentStaffPanel = holders;

		GameObject available = Kit.Obj("AvailableStaff", ui, 0f, -350f);
		GameObject list = Kit.Obj("List", available);
		Kit.Add<Dept_AvailableStaffParent>(available).mainPanel = list.transform;
		for (int i = 0; i < staff.Length; i++)
		{
			Button b = Kit.Button(staff[i].name, list, null, null, null, -450f + 100f * i);
			Dept_AvailableStaffPanel row = Kit.Add<Dept_AvailableStaffPanel>(b.gameObject);
			b.onClick.AddPersistentListener(row, "AssignStaffToDept");
			row.staff_ID = staff[i].StaffID;
			row.isBreakRoom = deptName == "Rest Room";
			Kit.Image("Picture", b.gameObject).sprite = staff[i].staffPicture_holder;
			GameObject energy = Kit.Obj("Energy", b.gameObject, 0f, -40f);
			row.energyText = Kit.Text("Text", energy);
			Kit.Image("Bar", energy);
		}
		available.SetActive(false);
		d.availableStaffPanel = available;

		if (staffId != 0)
		{
			Staff s = staff[staffId - 1];
			Kit.Set(s, "isAssigned", true);
			Kit.Set(s, "currDeptID", id);
			Kit.Set(s, "currDept", d);
			Kit.Set(d, "currentStaff", 1);
			Kit.Set(d, "staffID_H1", staffId);
			Kit.Set(d, "status", "Active & looking good!");
			Kit.Set(d, "startTimer", true);
		}
		return d;
	}

	/// <summary>A department's holder: child 0 the lock, child 1 the picture's parent, child 2 tick and cross.</summary>
	static void DeptHolder(GameObject holders, int no)
	{
		Button b = Kit.Button("Holder" + no, holders, null, null, null, -135f + 135f * (no - 1));
		Dept_StaffHolder h = Kit.Add<Dept_StaffHolder>(b.gameObject);
		b.onClick.AddPersistentListener(h, "TapHolder");
		h.HolderNo = no;
		Kit.Image("Lock", b.gameObject);
		GameObject icon = Kit.Obj("Icon", b.gameObject);
		h.assignedStaff_GO = StaffPicture(icon);
		icon.SetActive(false);
		GameObject done = Kit.Obj("Done", b.gameObject);
		DeptHolderDone dd = Kit.Add<DeptHolderDone>(done);
		Kit.Button("Tick", done, dd, "energy").gameObject.SetActive(false);
		Kit.Button("Cross", done, dd, "cross").gameObject.SetActive(false);
	}
}
