/*
 * Plays the hospital scene through text commands and checks both the component fields and the UI
 * labels after each step. Each test starts a hospital, either fresh or on a save folder. Tests
 * that need persistence start it a second time on the same folder, sometimes after editing
 * Config.dat in between. The helpers are meant to be called in a fixed order: FirstTask brings in
 * task 0, Open shows a task, Build starts the construction, SpeedUpTheatre finishes it with
 * hearts, and FillHolders staffs the self surgery. Every UI path is built from the prefix
 * constants, so renaming a popup means editing only those strings.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The start, saving and the hospital (a surgery task is in SurgeryTests), played with the host's commands
/// on the example's "operateNow". Times: the first task comes 5 s after entering the hospital, the next
/// ones at about 602, 1204 and 1806 s; Emergency (staffed) pays every 60 s, the Ward every 90 s.
/// </summary>
public class HospitalTests
{
	/// <summary>
	/// Bar is the task list popup and Info the detail popup of the selected task. Start, Claim and
	/// Holders sit under Info, so they are clicked only after Open has selected a task.
	/// </summary>
	const string Bar = "Canvas/TaskPopup_1/", Info = "Canvas/TaskPopup_2/", Start = Info + "TaskButton/Start",
		Claim = Info + "TaskButton/Claim", Holders = Info + "StaffReq/Holders/", Emergency = "Hospital/Emergency/UI/";

	/// <summary>
	/// This reads the Button's interactable flag, not whether the object is active, so a greyed but
	/// visible button reads false.
	/// </summary>
	static bool Interactable(string path) { return Play.Get<Button>(path).interactable; }
	static Department Dept(string name) { return Play.Get<Department>("Hospital/" + name); }
	static Staff Staff(string name) { return Play.Get<Staff>("Staff/" + name); }
	/// <summary>
	/// The index is the position under Tasks, not the taskID. The ordering test shows the two agree
	/// while tasks are only added, but a claim removes a task and shifts the positions of the ones
	/// after it.
	/// </summary>
	static Task TaskAt(int i) { return Play.Get<Task>(Bar + "Tasks/#" + i); }
	/// <summary>
	/// The property reads TopBar._topBar on every access and caches nothing, so after a second
	/// Play.Hospital it gives whatever the static holds then.
	/// </summary>
	static TopBar Top { get { return TopBar._topBar; } }

	/// <summary>The hospital just after its first task came.</summary>
	static Host FirstTask(string folder = null)
	{
		Host host = Play.Hospital(folder);
		// 4.2 s is enough: the task timing test finds no task at 3.9 s and one at 4.2 s.
		Ok(host, "wait 4.2");
		return host;
	}

	/// <summary>Opens the task bar and the task at index i.</summary>
	static void Open(Host host, int i)
	{
		// The 0.5 s wait covers the slide of the task bar; the bar test checks its x of 100 only
		// after the same wait.
		Ok(host, "click Canvas/TaskIcon", "click " + Bar + "Tasks/#" + i, "wait 0.5");
	}

	/// <summary>Starts the first task: the Operating Theatre's construction (cash 300 - 150).</summary>
	static void Build(Host host)
	{
		Open(host, 0);
		// After Start the detail popup closes; the construction test asserts it is inactive once
		// this 1 s has passed.
		Ok(host, "click " + Start, "wait 1");
	}

	static void SpeedUpTheatre(Host host)
	{
		// The speed-up costs 6 hearts (10 to 4, as in the hearts test). The 0.1 s wait is what
		// lets the Theatre show as active before the next assert.
		Ok(host, "tap Hospital/Theatre", "click Hospital/Theatre/UI/General/Speedup", "click Canvas/SpeedupPopup/Speedup", "wait 0.1");
	}

	/// <summary>Fills the open Self Surgery task's holders (a nurse, then a doctor) from the list of free staff.</summary>
	static void FillHolders(Host host)
	{
		// Entry #0 is the first free staff member of the designation each holder asks for. In the
		// self surgery test the nurse list holds a single entry, and Doctor1 ends up assigned.
		Ok(host, "click " + Holders + "Holder1", "click Canvas/AssignStaffPopup/List/#0", "wait 0.3",
			"click " + Holders + "Holder2", "click Canvas/AssignStaffPopup/List/#0", "wait 0.3");
	}

	[Fact]
	public void TheGameGoesFromTheSplashThroughTheMenuIntoTheHospitalWithItsMusic()
	{
		Host host = Play.NewGame();
		Assert.Equal("Splash", host.SceneName);
		// Three seconds take the splash to the main menu, and five more load the hospital scene.
		Ok(host, "wait 3");
		Assert.Equal("MainMenu", host.SceneName);
		// Both sound keys read true before any settings are touched.
		Assert.True(MyUtils.GetBool(MyConstants.KEY_SOUND) && MyUtils.GetBool(MyConstants.SFX_KEY_SOUND));
		Ok(host, "wait 5");
		Assert.Equal("operateNow", host.SceneName);
		Assert.Contains("playing", host.Show("SoundController/MainMenuBG"));
		Assert.NotNull(Fade._Fade);
		Assert.Same(Fade._Fade.gameObject, EngineHost.Find("Fade"));
	}

	// Loading, and the round trip of every element: departments, staff, tasks, the task manager and the top bar.
	[Fact]
	public void ASecondStartWithTheSameFolderGoesOnWhereTheFirstStopped()
	{
		string folder = Play.NewFolder();
		Host host = FirstTask(folder);
		// Config.dat exists already at 4.2 s, before any action, so the first save happens on
		// entering the hospital.
		Assert.True(File.Exists(Path.Combine(folder, "Config.dat")));
		Build(host);
		SpeedUpTheatre(host);
		// Nurse2 goes into the Emergency's second holder. Collecting at about 61 s takes the first
		// 50 (cash 150 + 50 = 200, XP 5). The last 60 s then leaves one more cycle of 50 due at
		// save time.
		Ok(host, "click Canvas/AssignStaffIcon", "tap Hospital/Emergency", "click " + Emergency + "Staff/Holder2",
			"click " + Emergency + "AvailableStaff/List/Nurse2", "click Canvas/AssignStaffIcon",
			"wait 55", "click " + Emergency + "Cash", "wait 60");
		Assert.Equal(50, Dept("Emergency").CashDue);

		// No wait follows the restart, so every value below comes from the file, not from new
		// play.
		host = Play.Hospital(folder);
		Department theatre = Dept("Theatre"), emergency = Dept("Emergency");
		Assert.True(theatre.IsActive);
		Assert.False(Active("Hospital/Theatre/Door"));
		Assert.Equal("Lacking Staff", theatre.Status);
		// The staff count and both holder IDs come back as saved after Nurse2 joined the
		// Emergency.
		Assert.Equal(new[] { 2, 5, 4 }, new[] { emergency.CurrentStaff, emergency.StaffID_H1, emergency.StaffID_H2 });
		Assert.Contains("image Nurse2_holder", host.Show(Emergency + "Staff/Holder2/Icon/Picture"));
		Assert.Equal(50, emergency.CashDue);
		Assert.Equal(5, emergency.XPDue);
		Assert.True(Interactable(Emergency + "Cash"));
		Assert.True(Staff("Nurse2").IsAssigned);
		Assert.Same(emergency, Staff("Nurse2").CurrDept);
		// Nurse1 was never touched, so this checks that untouched staff reload into their
		// department as well.
		Assert.Same(Dept("Ward"), Staff("Nurse1").CurrDept);

		Assert.Equal(1, EngineHost.Find(Bar + "Tasks").transform.childCount);
		// The construction was sped up but not claimed, so the task comes back with Status 2 and
		// its department requirement.
		Assert.Equal(new object[] { 1, "Build the Operating Theatre", "Construct Department", 2, 4 },
			new object[] { TaskAt(0).taskID, TaskAt(0).TaskName, TaskAt(0).Type, TaskAt(0).Status, TaskAt(0).DeptReq_ID });
		Assert.Equal("100 % Complete", Text(Bar + "Tasks/#0/Progress"));
		TaskManager tm = TaskManager._taskManager;
		Assert.Equal(new[] { 1, 1 }, new[] { tm.TaskCount, tm.currTaskIndex });
		// Roughly two minutes were played before the save, so the ten-minute timer to the next
		// task reloads with about 8 minutes left.
		Assert.InRange(tm.timeForNextTask, 470f, 480f);

		// Cash 200 = 300 - 150 + 50, hearts 4 = 10 - 6, XP 5 from one collection, and one patient
		// from the Ward's 90 s cycle.
		Assert.Equal(new[] { 200, 4, 5, 0, 1 }, new[] { Top.Cash, Top.Hearts, Top.CurrentXP, Top.LevelNo, Top.PatientCount });
		// The labels are checked apart from the fields, since the top bar shows them through its
		// own text objects.
		Assert.Equal(new[] { "200", "4", "1", "Level 0" },
			new[] { Text("Canvas/TopBar/Cash"), Text("Canvas/TopBar/Hearts"), Text("Canvas/TopBar/Patients"), Text("Canvas/TopBar/Level") });
	}

	// Loading rests on TimeController: the seconds between the last save and the next start count down every timer,
	// the construction's as well as the next task's; and a load keeps the saved order of the tasks.
	[Fact]
	public void TimeAwayCountsDownEveryTimerAndTheTasksComeBackInOrder()
	{
		string folder = Play.NewFolder();
		Host host = Play.Hospital(folder);
		// Waiting 602 s brings in the second task, so two tasks are saved and their order can be
		// checked.
		Ok(host, "wait 602");
		Build(host);
		string path = Path.Combine(folder, "Config.dat");
		XmlDocument save = new XmlDocument();
		save.Load(path);
		XmlElement time = (XmlElement)save.DocumentElement.SelectSingleNode("Time");
		// Moving the saved time 300 s back makes the restart see 300 s of absence. DateTime.Parse
		// and ToString both use the current culture, so the text round-trips.
		time.SetAttribute("value", DateTime.Parse(time.GetAttribute("value")).AddSeconds(-300).ToString());
		save.Save(path);

		Play.Hospital(folder);
		// The next task was about 600 s away at save time; after 300 s away it sits at about 300.
		Assert.InRange(TaskManager._taskManager.timeForNextTask, 290f, 300f);
		// The 60 s construction started just before the save runs out during the 300 s away.
		Assert.True(Dept("Theatre").IsActive);
		Assert.False(Active("Hospital/Theatre/Door"));
		Assert.Equal(new[] { 1, 2, 2 }, new[] { TaskAt(0).taskID, TaskAt(0).Status, TaskAt(1).taskID });
	}

	[Fact]
	public void TasksComeFiveSecondsInThenEveryTenMinutesInOrderAtMostFour()
	{
		Host host = Play.Hospital();
		// At 3.9 s no task has come yet; the 0.3 s that follows crosses the arrival time.
		Ok(host, "wait 3.9");
		Assert.Equal(0, EngineHost.Find(Bar + "Tasks").transform.childCount);
		Ok(host, "wait 0.3");
		Assert.Equal("1", Text("Canvas/TaskIcon/Count"));
		Assert.Equal("Build the Operating Theatre", Text(Bar + "Tasks/#0/Name"));
		// The timer text counts down to the next task in minutes, so it begins with 9M just after
		// the first arrival.
		Assert.StartsWith("Next Task in\n9M ", Text(Bar + "Timer"));

		// 4.2 + 598 ≈ 602 s is just past the second task's arrival.
		Ok(host, "wait 598");
		Assert.Equal("2", Text("Canvas/TaskIcon/Count"));
		Assert.Equal("Stitch a Cut", Text(Bar + "Tasks/#1/Name"));

		// About 1812 s is past the arrivals at about 1204 and 1806 s, so four tasks show. The
		// timer label is disabled at that cap.
		Ok(host, "wait 1210");
		Assert.Equal("4", Text("Canvas/TaskIcon/Count"));
		Assert.False(Play.Get<Text>(Bar + "Timer").enabled);
		// 700 s more would pass another ten-minute step, yet the list stays at four with IDs 1 to
		// 4 in arrival order.
		Ok(host, "wait 700");
		Transform tasks = EngineHost.Find(Bar + "Tasks").transform;
		Assert.Equal(4, tasks.childCount);
		for (int i = 0; i < 4; i++)
			Assert.Equal(i + 1, tasks.GetChild(i).GetComponent<Task>().taskID);
		Assert.Equal(4, TaskManager._taskManager.currTaskIndex);
	}

	[Fact]
	public void TheTaskBarOpensAndClosesAndATaskShowsItsDetails()
	{
		Host host = FirstTask();
		Ok(host, "click Canvas/TaskIcon", "wait 0.5");
		// The bar slides in to x = 100 and, on Close, back to -245; the 1 as the last argument is
		// the precision of the float compare.
		Assert.Equal(100f, EngineHost.Find("Canvas/TaskPopup_1").transform.localPosition.x, 1);
		Ok(host, "click " + Bar + "Tasks/#0", "wait 0.5");
		Assert.True(Active(Bar + "Tasks/#0/Highlighted"));
		// The construction rewards 200 cash and 45 XP, takes 1M and costs 150, matching the 300 to
		// 150 seen in Build.
		Assert.Equal(new[] { "Build the Operating Theatre", "Build a theatre for surgeries.", "200", "45", "1M ", "150" },
			new[] { Text(Info + "Name"), Text(Info + "Desc"), Text(Info + "CashReward/Text"), Text(Info + "XPReward/Text"),
				Text(Info + "Time/Text"), Text(Info + "CashReq/Text") });
		Assert.True(Active(Info + "CashReq/Status/Met"));
		Assert.False(Active(Info + "CashReq/Status/NotMet"));
		// A construction task has no department or staff requirement, so both rows are hidden and
		// only the cash row decides Start.
		Assert.False(Active(Info + "DeptReq"));
		Assert.False(Active(Info + "StaffReq"));
		Assert.True(Interactable(Start));
		// Rush and Claim stay hidden until the task has been started or completed.
		Assert.False(Active(Info + "TaskButton/Rush") || Active(Claim));

		Ok(host, "click " + Info + "Close", "wait 1");
		Assert.False(Active("Canvas/TaskPopup_2"));
		Assert.False(Active(Bar + "Tasks/#0/Highlighted"));
		Ok(host, "click " + Bar + "Close", "wait 1");
		Assert.Equal(-245f, EngineHost.Find("Canvas/TaskPopup_1").transform.localPosition.x, 1);
	}

	// The task details rest on the three requirement checks: cash short, staff count not met, department not active.
	[Fact]
	public void AnUnmetRequirementLeavesTheTaskButtonNotInteractable()
	{
		Host host = FirstTask();
		// The Ward upgrade costs 200, leaving 100, which is less than the 150 the construction
		// needs.
		Ok(host, "tap Hospital/Ward", "click Hospital/Ward/UI/General/Upgrade", "click Canvas/DeptUpgradePopup/Upgrade");
		Assert.Equal(100, Top.Cash);
		Open(host, 0);
		Assert.True(Active(Info + "CashReq/Status/NotMet"));
		Assert.False(Interactable(Start));
		// The greyed button refuses the click outright, so nothing is spent.
		Assert.StartsWith("refused", host.Run("click " + Start));

		// About 603 s brings the second task. Its department requirement is met but its staff
		// requirement is not.
		Ok(host, "click " + Info + "Close", "wait 598");
		Open(host, 1);
		Assert.True(Active(Info + "DeptReq/Status/Met"));
		Assert.True(Active(Info + "StaffReq/Status/NotMet"));
		Assert.False(Interactable(Start));

		// About 1206 s brings the third task, which needs the Operating Theatre, and the Theatre
		// has not been built.
		Ok(host, "click " + Info + "Close", "wait 602");
		Open(host, 2);
		Assert.Equal("Operating Theatre", Text(Info + "DeptReq/Text"));
		Assert.True(Active(Info + "DeptReq/Status/NotMet"));
		Assert.False(Interactable(Start));
	}

	[Fact]
	public void AConstructionTaskBuildsTheDepartmentAndIsClaimed()
	{
		Host host = FirstTask();
		Build(host);
		Department theatre = Dept("Theatre");
		// Starting takes 150 from 300 at once, before the construction finishes.
		Assert.Equal(150, Top.Cash);
		Assert.Equal("Under Construction", theatre.Status);
		Assert.StartsWith("Ready in\n", Text("Hospital/Theatre/UI/Construction"));
		Assert.False(Active("Canvas/TaskPopup_2"));
		Ok(host, "wait 29");
		// Progress is about 0.5 after 29 s and the department is active after 60 s, so the
		// construction lasts about a minute.
		Assert.InRange(TaskAt(0).prog, 0.45f, 0.55f);
		Assert.EndsWith("% Completed", Text(Bar + "Tasks/#0/Progress"));

		Ok(host, "wait 31");
		Assert.True(theatre.IsActive);
		Assert.False(Active("Hospital/Theatre/Door") || Active("Hospital/Theatre/UI/Construction"));
		Assert.Equal("Lacking Staff", theatre.Status);
		Assert.True(Play.Get<Image>("Hospital/Theatre/UI/Alert/Icon").enabled);
		// Status 2 marks the task complete but not yet claimed; it stays in the list until Claim.
		Assert.Equal(2, TaskAt(0).Status);

		Open(host, 0);
		Assert.True(Interactable(Claim));
		Ok(host, "click " + Claim, "wait 1");
		// Claiming pays 150 + 200 = 350 cash and 45 XP, removes the task from the bar, and resets
		// the Theatre's taskId to 0.
		Assert.Equal(350, Top.Cash);
		Assert.Equal(45, Top.CurrentXP);
		Assert.Equal("0", Text("Canvas/TaskIcon/Count"));
		Assert.Equal(0, EngineHost.Find(Bar + "Tasks").transform.childCount);
		Assert.Equal(0, theatre.taskId);
	}

	// The assign-staff mode on a department whose task is complete and unclaimed: the task stays complete.
	[Fact]
	public void StaffingADepartmentKeepsItsCompleteTaskComplete()
	{
		Host host = FirstTask();
		Build(host);
		SpeedUpTheatre(host);
		// Surgeon1 goes into the Theatre while its construction task is complete and unclaimed.
		Ok(host, "click Canvas/AssignStaffIcon", "tap Hospital/Theatre", "click Hospital/Theatre/UI/Staff/Holder1",
			"click Hospital/Theatre/UI/AvailableStaff/List/Surgeon1", "click Canvas/AssignStaffIcon");
		Assert.Equal(2, TaskAt(0).Status);
		Open(host, 0);
		Assert.True(Interactable(Claim));
	}

	[Fact]
	public void HeartsSpeedUpAConstruction()
	{
		Host host = FirstTask();
		Build(host);
		Ok(host, "tap Hospital/Theatre");
		Assert.True(Active("Hospital/Theatre/UI/General/Speedup"));
		Ok(host, "click Hospital/Theatre/UI/General/Speedup");
		// The speed-up popup shows a price of 6 hearts; paying it takes hearts from 10 to 4.
		Assert.Equal("6", Text("Canvas/SpeedupPopup/Cost"));
		Ok(host, "click Canvas/SpeedupPopup/Speedup", "wait 0.1");
		Assert.Equal(4, Top.Hearts);
		Assert.True(Dept("Theatre").IsActive);
		// Both the popup and the Theatre's panel close after the speed-up.
		Assert.False(Active("Canvas/SpeedupPopup") || Active("Hospital/Theatre/UI/General"));
		Assert.Equal(2, TaskAt(0).Status);
	}

	[Fact]
	public void AnAssignStaffTaskCompletesWhenStartedAgainAfterStaffWereAssigned()
	{
		Host host = FirstTask();
		Build(host);
		// After about 1206 s the third task, Staff the Theatre, is at position 2. The construction
		// finished long before.
		Ok(host, "wait 1199");
		Open(host, 2);
		Assert.Equal("Staff the Theatre", Text(Info + "Name"));
		Ok(host, "click " + Start, "wait 1");
		Task task = TaskAt(2);
		// Started without staff, the task goes to Status 1 (in progress) and the Theatre takes its
		// taskId of 3.
		Assert.Equal(1, task.Status);
		Assert.Equal(3, Dept("Theatre").taskId);

		Ok(host, "click Canvas/AssignStaffIcon", "tap Hospital/Theatre", "click Hospital/Theatre/UI/Staff/Holder1",
			"click Hospital/Theatre/UI/AvailableStaff/List/Surgeon1", "click Canvas/AssignStaffIcon");
		// Assigning staff alone does not complete the task; it completes only when Start is
		// pressed again below.
		Assert.Equal(1, task.Status);
		Open(host, 2);
		Ok(host, "click " + Start, "wait 1");
		Assert.Equal(2, task.Status);
		Open(host, 2);
		Ok(host, "click " + Claim, "wait 1");
		// Cash was 150 after the construction, so this claim pays 50.
		Assert.Equal(200, Top.Cash);
		Assert.Equal(0, Dept("Theatre").taskId);
	}

	[Fact]
	public void ASelfSurgeryRunsWithItsStaffAndClaimReleasesThem()
	{
		Host host = Play.Hospital();
		Ok(host, "wait 602");
		Open(host, 1);
		Ok(host, "click " + Holders + "Holder1");
		Assert.Equal("Nurse", Text("Canvas/AssignStaffPopup/Designation"));
		// Only one nurse is free: Nurse1 works in the Ward, and the assign-staff test shows only
		// Nurse2 offered to the Emergency.
		Assert.Equal(1, EngineHost.Find("Canvas/AssignStaffPopup/List").transform.childCount);
		Ok(host, "click Canvas/AssignStaffPopup/List/#0", "wait 0.3");
		Assert.Contains("image Nurse2_holder", host.Show(Holders + "Holder1/Icon/Picture"));
		Assert.True(Staff("Nurse2").isAssignedToTask);
		Ok(host, "click " + Holders + "Holder1", "wait 0.2");
		Assert.True(Active(Holders + "Holder1/Options/Tick") && Active(Holders + "Holder1/Options/Cross"));
		// The Cross option empties the holder and releases Nurse2 from the task again.
		Ok(host, "click " + Holders + "Holder1/Options/Cross", "wait 0.3");
		Assert.False(Active(Holders + "Holder1/Icon"));
		Assert.False(Staff("Nurse2").isAssignedToTask);

		FillHolders(host);
		Assert.True(Active(Info + "StaffReq/Status/Met"));
		Ok(host, "click " + Holders + "Holder2", "wait 0.2", "click " + Holders + "Holder2/Options/Cross", "wait 0.3");
		// With the doctor's holder emptied, the staff requirement fails and Start greys out.
		Assert.False(Interactable(Start));
		Ok(host, "click " + Holders + "Holder2", "click Canvas/AssignStaffPopup/List/#0", "wait 0.3", "click " + Start, "wait 1");
		// The self surgery runs inside the Emergency, with its own task timer shown on the
		// department.
		Assert.True(Dept("Emergency").isTaskRunning);
		Assert.True(Active(Emergency + "TaskTimer"));
		Assert.True(Staff("Nurse2").IsAssigned && Staff("Doctor1").IsAssigned);
		Ok(host, "wait 29");
		// As with the construction, about half the progress shows at 29 s and the task completes
		// by 60 s.
		Assert.InRange(TaskAt(1).prog, 0.45f, 0.55f);
		Ok(host, "wait 31");
		Assert.Equal(2, TaskAt(1).Status);
		Assert.False(Dept("Emergency").isTaskRunning);

		Open(host, 1);
		Ok(host, "click " + Claim, "wait 1");
		// Claim releases both staff members from the department and from the task.
		Assert.False(Staff("Nurse2").IsAssigned || Staff("Nurse2").isAssignedToTask || Staff("Doctor1").IsAssigned);
		// Cash was untouched at 300, so the claim pays 150.
		Assert.Equal(450, Top.Cash);
	}

	// A self surgery: a doctor placed in one slot is not listed for the task's other Doctor slot ("Blood Tests").
	[Fact]
	public void StaffPlacedOnATaskAreNotListedAgain()
	{
		string folder = Play.NewFolder();
		FirstTask(folder);
		string path = Path.Combine(folder, "Config.dat");
		// Setting currTaskIndex to 11 in the save makes the task that arrives at 602 s come from
		// further down the task table.
		XmlDocument save = new XmlDocument();
		save.Load(path);
		((XmlElement)save.DocumentElement.SelectSingleNode("TaskManager")).SetAttribute("currTaskIndex", "11");
		save.Save(path);

		Host host = Play.Hospital(folder);
		Ok(host, "wait 602");
		Open(host, 1);
		Ok(host, "click " + Holders + "Holder1", "click Canvas/AssignStaffPopup/List/#0", "wait 0.3", "click " + Holders + "Holder2");
		Assert.Equal("Doctor", Text("Canvas/AssignStaffPopup/Designation"));
		// The only free doctor is in the first holder, so the second Doctor slot finds an empty
		// list.
		Assert.Equal(0, EngineHost.Find("Canvas/AssignStaffPopup/List").transform.childCount);
	}

	// A self surgery's rush takes its hearts and ends the department's task timer, not its cash cycle;
	// a construction's speed-up then finds too few hearts and changes nothing.
	[Fact]
	public void RushTakesItsHeartsAndASpeedupWithTooFewHeartsChangesNothing()
	{
		Host host = Play.Hospital();
		Ok(host, "wait 602");
		Open(host, 1);
		FillHolders(host);
		Ok(host, "click " + Start, "wait 1");
		Department emergency = Dept("Emergency");
		// The cash due is taken before the rush so that the rush can be shown to leave it alone.
		int due = emergency.CashDue;
		Open(host, 1);
		Ok(host, "click " + Info + "TaskButton/Rush");
		Assert.Equal("8", Text("Canvas/RushPopup/Cost"));
		Ok(host, "click Canvas/RushPopup/Rush", "wait 0.1");
		// The rush costs 8 hearts: 10 - 8 = 2.
		Assert.Equal(2, Top.Hearts);
		Assert.Equal(2, TaskAt(1).Status);
		Assert.Equal(0f, emergency.TaskTimer);
		Assert.False(emergency.isTaskRunning || Active(Emergency + "TaskTimer") || Active("Canvas/RushPopup"));
		Assert.Equal(due, emergency.CashDue);
		// The department's general cycle keeps its own timer, which is neither reset nor finished
		// by the rush.
		Assert.InRange(emergency.GeneralTime, 1f, 59f);

		// The claim's 150 brings cash to 450, enough for Build. The speed-up then needs 6 hearts
		// but only 2 are held, so the Theatre keeps constructing and the popup stays open.
		Ok(host, "click " + Claim, "wait 1.5");
		Build(host);
		SpeedUpTheatre(host);
		Assert.Equal(2, Top.Hearts);
		Assert.True(Dept("Theatre").IsConstructing);
		Assert.True(Active("Canvas/SpeedupPopup"));
	}

	// The department check: a department busy with another task is not met, whatever was checked before.
	[Fact]
	public void ABusyDepartmentIsNotMetForAnotherTask()
	{
		Host host = Play.Hospital();
		Ok(host, "wait 602");
		Open(host, 1);
		FillHolders(host);
		Ok(host, "click " + Start, "wait 1");
		// The construction task's Start is still interactable because no department check has run
		// for this task yet.
		Open(host, 0);
		Assert.True(Interactable(Start));
		// The check is run by hand on department 2 while the self surgery occupies the Emergency.
		// SetTaskButton then redraws the button from the result of that check.
		TaskManager._taskManager.CheckDeptReq(2);
		TaskManager._taskManager.SetTaskButton();
		Assert.False(Interactable(Start));
	}

	[Fact]
	public void TheAssignStaffModeFillsAndEmptiesADepartmentsHolders()
	{
		Host host = Play.Hospital();
		Ok(host, "click Canvas/AssignStaffIcon");
		// Assign mode marks the icon as pressed, shows the Emergency's holders and hides the other
		// bottom icons.
		Assert.True(Active("Canvas/AssignStaffIcon/Pressed") && Active(Emergency + "Staff"));
		Assert.False(Active("Canvas/TaskIcon") || Active("Canvas/StoreIcon") || Active("Canvas/DoctorIcon"));
		// The unbuilt Theatre shows no holders in assign mode.
		Assert.False(Active("Hospital/Theatre/UI/Staff"));
		Ok(host, "tap Hospital/Emergency", "wait 1.1");
		// Tapping a department in assign mode moves the camera over it within the 1.1 s waited.
		Assert.Equal(new Vector2(0f, 2.5f), (Vector2)Camera.main.transform.position);
		Assert.False(Active("Hospital/Ward/UI/Staff"));

		// The Cross under Done removes Doctor2 from the Emergency, leaving it short of staff.
		Ok(host, "click " + Emergency + "Staff/Holder1", "wait 0.2", "click " + Emergency + "Staff/Holder1/Done/Cross", "wait 0.5");
		Department emergency = Dept("Emergency");
		Assert.False(Active(Emergency + "Staff/Holder1/Icon"));
		Assert.Equal("Lacking Staff", emergency.Status);
		Assert.False(Staff("Doctor2").IsAssigned);

		Ok(host, "click " + Emergency + "Staff/Holder1");
		Assert.True(Active(Emergency + "AvailableStaff/List/Nurse2"));
		// Only free staff are listed: Nurse1 is in the Ward, and Nurse3 is not active until level
		// 1.
		Assert.False(Active(Emergency + "AvailableStaff/List/Nurse1") || Active(Emergency + "AvailableStaff/List/Nurse3"));
		Ok(host, "click " + Emergency + "AvailableStaff/List/Nurse2");
		Assert.False(Active(Emergency + "AvailableStaff"));
		Assert.Contains("image Nurse2_holder", host.Show(Emergency + "Staff/Holder1/Icon/Picture"));
		// A newly placed nurse shows full energy of 100/100.
		Assert.Equal("100/100", Text(Emergency + "Staff/Holder1/Icon/Picture/Energy/Text"));
		Assert.Equal("Active & looking good!", emergency.Status);
		Assert.Same(emergency, Staff("Nurse2").CurrDept);

		// The Tick under Done opens the staff details of the holder's staff member.
		Ok(host, "click " + Emergency + "Staff/Holder1", "wait 0.2", "click " + Emergency + "Staff/Holder1/Done/Tick", "wait 0.3");
		SelectionManager sel = SelectionManager._selectionManager;
		Assert.True(sel.StaffDetailsPopup.activeSelf);
		Assert.Same(Staff("Nurse2"), sel.staffDetailedInfo);

		Ok(host, "click Canvas/AssignStaffIcon", "wait 1.1");
		Assert.False(Active("Canvas/AssignStaffIcon/Pressed") || Active(Emergency + "Staff"));
		Assert.True(Active("Canvas/TaskIcon"));
		// Leaving assign mode brings back the icons and returns the camera to the origin.
		Assert.Equal(Vector2.zero, (Vector2)Camera.main.transform.position);

		// The Ward's alert icon refuses the click, while the Rest Room's alert enters assign mode
		// focused on the Rest Room.
		Assert.StartsWith("refused", host.Run("click Hospital/Ward/UI/Alert/Icon"));
		Ok(host, "click Hospital/RestRoom/UI/Alert/Icon");
		Assert.True(sel.isAssignStaff && Active("Canvas/AssignStaffIcon/Pressed") && Active("Hospital/RestRoom/UI/Staff"));
		Assert.Same(Dept("RestRoom"), sel.Dept);
	}

	[Fact]
	public void AStaffedDepartmentEarnsEachCycleAndTheCashIsCollected()
	{
		Host host = Play.Hospital();
		Ok(host, "wait 60");
		Department emergency = Dept("Emergency");
		// One 60 s cycle of the staffed Emergency leaves 50 cash and 5 XP due.
		Assert.Equal(new[] { 50, 5 }, new[] { emergency.CashDue, emergency.XPDue });
		Assert.True(Interactable(Emergency + "Cash"));
		Assert.True(Play.Get<TweenScale>(Emergency + "Cash").enabled);
		// Hearts from a video while the level bar still fills: both count up to the end.
		Ok(host, "click " + Emergency + "Cash", "click Canvas/StoreIcon", "click Canvas/Store/Video", "wait 1");
		// Collecting adds 300 + 50 = 350 and 5 XP. A fill of 0.1 (5 of 50) means level 0's XP
		// target is 50.
		Assert.Equal(350, Top.Cash);
		Assert.Equal("350", Text("Canvas/TopBar/Cash"));
		Assert.Equal(5, Top.CurrentXP);
		Assert.Equal(0.1f, Top.level_bar.fillAmount, 2);
		// The video adds 2 hearts, 10 to 12, and its label finishes counting alongside the level
		// bar.
		Assert.Equal("12", Text("Canvas/TopBar/Hearts"));
		Assert.Equal(0, emergency.CashDue);
		// Once collected, the cash button greys out and its pulsing TweenScale stops until the
		// next cycle.
		Assert.False(Interactable(Emergency + "Cash"));
		Assert.False(Play.Get<TweenScale>(Emergency + "Cash").enabled);
	}

	[Fact]
	public void TheWardAddsAPatientEachCycleAndAnUpgradeShortensIt()
	{
		Host host = Play.Hospital();
		Ok(host, "wait 90");
		// The Ward's 90 s cycle adds one patient.
		Assert.Equal("1", Text("Canvas/TopBar/Patients"));
		Ok(host, "tap Hospital/Ward", "click Hospital/Ward/UI/General/Upgrade");
		Assert.Equal(new[] { "10", "20", "1M 30S", "1M " }, new[] { Text("Canvas/DeptUpgradePopup/BedFrom"),
			Text("Canvas/DeptUpgradePopup/BedTo"), Text("Canvas/DeptUpgradePopup/TimeFrom"), Text("Canvas/DeptUpgradePopup/TimeTo") });
		Ok(host, "click Canvas/DeptUpgradePopup/Upgrade");
		Department ward = Dept("Ward");
		Assert.Equal(20, ward.BedCapacity);
		Assert.Equal(60f, ward.TotalGeneralTime);
		// The upgrade costs 200: 300 - 200 = 100.
		Assert.Equal(100, Top.Cash);
		Ok(host, "wait 150");
		// The first patient came at 90 s. The new 60 s cycle adds two more in 150 s, so the count
		// is 3.
		Assert.Equal(3, Top.PatientCount);

		// A cycle of 30 s or less is not shortened any more.
		string[] upgrade = { "click Hospital/Ward/UI/General/Upgrade", "click Canvas/DeptUpgradePopup/Upgrade" };
		// Ok is given the array directly for one more upgrade, then each step alone so the popup
		// can be read in between.
		Ok(host, upgrade);
		Ok(host, upgrade[0]);
		Assert.Equal("30S", Text("Canvas/DeptUpgradePopup/TimeTo"));
		Ok(host, upgrade[1]);
		Assert.Equal(30f, ward.TotalGeneralTime);
	}

	[Fact]
	public void TappingADepartmentShowsItsPanelWithInfoAndCancel()
	{
		Host host = Play.Hospital();
		Ok(host, "tap Hospital/Theatre");
		// The unbuilt Theatre shows no panel when tapped.
		Assert.False(Active("Hospital/Theatre/UI/General"));
		Ok(host, "tap Hospital/Emergency", "click " + Emergency + "General/Cancel");
		Assert.False(Active(Emergency + "General"));
		Ok(host, "tap Hospital/Emergency");
		Assert.True(Active(Emergency + "General"));
		// An active department's panel hides its alert. It offers neither a speed-up nor, in this
		// state, an upgrade.
		Assert.False(Active(Emergency + "Alert") || Active(Emergency + "General/Speedup") || Active(Emergency + "General/Upgrade"));
		Ok(host, "click " + Emergency + "General/Info");
		// The details popup shows the name, status and staff count, which is 1 since only Doctor2
		// is in the Emergency.
		Assert.Equal(new[] { "Emergency", "Active & looking good!", "1" },
			new[] { Text("Canvas/DeptDetailsPopup/Name"), Text("Canvas/DeptDetailsPopup/Status"), Text("Canvas/DeptDetailsPopup/Staff") });
		Ok(host, "click Canvas/DeptDetailsPopup/Cancel", "click " + Emergency + "General/Cancel");
		Assert.False(Active("Canvas/DeptDetailsPopup") || Active(Emergency + "General"));
		Assert.True(Active(Emergency + "Alert"));
		// Cancelling brings back the alert and clears the selected department.
		Assert.Null(SelectionManager._selectionManager.Dept);
	}

	// A construction's claim pays XP; at the level's target the XP left over carries into the next level.
	[Fact]
	public void ClaimedXpOverTheTargetCarriesIntoTheNextLevel()
	{
		Host host = FirstTask();
		Build(host);
		SpeedUpTheatre(host);
		// About 120 s of play gives two 60 s cycles, collected together as 10 XP.
		Ok(host, "wait 120", "click " + Emergency + "Cash");
		Assert.Equal(10, Top.CurrentXP);
		Open(host, 0);
		Ok(host, "click " + Claim, "wait 1");
		// 10 + 45 = 55 against level 0's target of 50 leaves 5 XP in level 1.
		Assert.Equal(new[] { 1, 5 }, new[] { Top.LevelNo, Top.CurrentXP });
		Assert.Equal("Level 1", Text("Canvas/TopBar/Level"));
		// 5 XP filling 0.05 of the bar means level 1's target is 100.
		Assert.Equal(0.05f, Play.Get<Image>("Canvas/TopBar/LevelBar").fillAmount, 2);
		// Reaching level 1 activates Nurse3.
		Assert.True(Staff("Nurse3").IsActive);
	}
}
