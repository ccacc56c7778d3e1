/*
 * Plays the skin and bone surgery scenes through the host's text commands and checks the scene's
 * state after each step, using small lookups by object path. Surgery starts a new game, waits,
 * loads the named scene directly and replays any earlier steps, so each test begins at the stage
 * it checks. The static step arrays are shared: a test that needs a later stage passes the ones
 * before it, and other steps re-run them. The last test instead goes from the hospital into the
 * surgery and back, so the task and the cash both carry across the scene changes.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The surgeries and the way back to the hospital, played with the host's commands on
/// the example's "SkinSurgery" and "BoneSurgery" (loaded directly once the menu holds the kept Fade and
/// SoundController, except in the round trip from the hospital).
/// </summary>
public class SurgeryTests
{
	// Each step as a person plays it; the waits cover the fade to the next stage.
	static readonly string[] Cut = { "tap Tools/Scalpel", "drag 3.5,0 -8,0", "wait 3" };
	/// <summary>
	/// Each boil is tapped and then waited on, and the longer last wait also covers the fade to
	/// Stage2, where the Applicator is in turn.
	/// </summary>
	static readonly string[] Laser = { "tap Tools/Laser", "tap Stage1/Boils/Boil0", "wait 3", "tap Stage1/Boils/Boil1", "wait 5" };
	/// <summary>
	/// One drag from the first piece to the last paints the whole mask, and the Applicator tool
	/// stays in turn for the blood step.
	/// </summary>
	static readonly string[] Applicator = { "tap Tools/Applicator", "drag Stage2/ApplicatorMasking/Pieces/Piece0 Stage2/ApplicatorMasking/Pieces/Piece3" };
	/// <summary>
	/// The same tool is tapped again because painting does not move the turn on; this drag cleans
	/// the blood and passes the turn to the Needle.
	/// </summary>
	static readonly string[] Blood = { "tap Tools/Applicator", "drag Stage2/Blood/BloodMasking/Pieces/Spot0 Stage2/Blood/BloodMasking/Pieces/Spot2" };
	/// <summary>
	/// Stitch[0] only presses the Needle, so the drags are Stitch[1] to Stitch[3]; the stitches are
	/// drawn in the order 1, 3, 2.
	/// </summary>
	static readonly string[] Stitch = { "tap Tools/Needle", "drag Stage2/Stitches/Top1 Stage2/Stitches/Bottom1",
		"drag Stage2/Stitches/Top3 Stage2/Stitches/Bottom3", "drag Stage2/Stitches/Top2 Stage2/Stitches/Bottom2" };

	/// <summary>
	/// Returns the host at the start of the stage after the given steps, each of which must succeed
	/// through Ok.
	/// </summary>
	static Host Surgery(string scene, params string[][] steps)
	{
		Host host = Play.NewGame();
		// This first wait runs before the scene loads, so the menu's kept objects exist when the
		// surgery scene is loaded over it.
		host.Run("wait 3");
		EngineHost.LoadScene(scene);
		// Gives the loaded scene a second of play before the first step.
		host.Run("wait 1");
		foreach (string[] step in steps)
			Ok(host, step);
		return host;
	}

	/// <summary>The tools tagged MoveTool, by name.</summary>
	static string Current()
	{
		// Builds a comma-separated list in child order, so an empty string means no tool is in
		// turn and "A,B" means two are.
		string names = "";
		foreach (Transform t in EngineHost.Find("Tools").transform)
			if (t.gameObject.tag == "MoveTool")
				names += (names == "" ? "" : ",") + t.name;
		return names;
	}

	/// <summary>
	/// Each helper looks the object up again on every call, so the value is read at the moment of
	/// the assertion.
	/// </summary>
	static bool Shown(string path) { return Play.Get<SpriteRenderer>(path).enabled; }
	static bool ColliderOn(string path) { return Play.Get<Collider2D>(path).enabled; }
	static float Fill() { return Play.Get<ProgressBar>("ProgressBar").fill.fillAmount; }
	static Vector3 At(string path) { return EngineHost.Find(path).transform.position; }

	// Sound: outside the hospital the music button plays the game music.
	[Fact]
	public void MusicButtonInASurgeryTurnsTheGameMusicOffAndOn()
	{
		// No steps are passed, so the scene is still at the scalpel stage when the music is
		// switched.
		Host host = Surgery("SkinSurgery");
		Assert.Contains("playing", host.Show("SoundController/bgMusic"));
		Ok(host, "click Canvas/Music");
		Assert.Contains("silent", host.Show("SoundController/bgMusic"));
		Ok(host, "click Canvas/Music");
		Assert.Contains("playing", host.Show("SoundController/bgMusic"));
		// The menu music stays silent through both clicks, so only bgMusic is switched here.
		Assert.Contains("silent", host.Show("SoundController/MainMenuBG"));
	}

	[Fact]
	public void TheToolsTakeTurnsAndTheLastStepEndsTheSurgeryWithSuccess()
	{
		Host host = Surgery("SkinSurgery");
		Assert.Equal("Scalpel", Current());
		Ok(host, Cut);
		Assert.Equal("Laser", Current());
		Ok(host, Laser);
		Assert.Equal("Applicator", Current());
		Ok(host, Applicator);
		// After painting, the Applicator is still the only tool in turn, and tool_no has already
		// moved on to 4 for the blood step.
		Assert.Equal("Applicator", Current());
		Assert.Equal(4, Play.Get<ToolsManager>("Tools").tool_no);
		Ok(host, Blood);
		Assert.Equal("Needle", Current());
		Ok(host, Stitch);
		Ok(host, "wait 2");
		Assert.Equal("operateNow", host.SceneName);
		Assert.True(MyConstants.isTaskSuccessful);
		// Finishing with success returns to operateNow and sets both the success flag and the
		// stored first-surgery flag.
		Assert.True(MyUtils.GetBool(MyConstants.IS_FIRST_TIME_SURGERY));
	}

	[Fact]
	public void PressingAToolPressesItAndReleasesTheOneBefore()
	{
		Host host = Surgery("SkinSurgery");
		Ok(host, "wait 0.5");
		// After half a second the scalpel that is in turn is scaled away from 1.
		Assert.NotEqual(1f, EngineHost.Find("Tools/Scalpel").transform.localScale.x);

		// A tool not yet in turn is pressed, but its step does not begin.
		Ok(host, "tap Tools/Needle");
		// The Needle is pressed out of turn, so its Pressed child shows but Stage2/Stitches stays
		// inactive.
		Assert.True(Active("Tools/Needle/Pressed"));
		Assert.False(Active("Stage2/Stitches"));

		Ok(host, "tap Tools/Scalpel");
		// Pressing the Scalpel hides its sprite and releases the Needle, so only one tool is ever
		// shown as pressed.
		Assert.False(Shown("Tools/Scalpel"));
		Assert.True(Active("Tools/Scalpel/Pressed"));
		Assert.True(Shown("Tools/Needle"));
		Assert.False(Active("Tools/Needle/Pressed"));
		Ok(host, "drag 3.5,0 -8,0");
		Assert.True(Fill() > 0.9f);
		Ok(host, "wait 3");
		// Three seconds after the full cut the bar sits at y 6 and its fill is back to 0 for the
		// next step.
		Assert.Equal(6f, At("ProgressBar").y, 2);
		Assert.Equal(0f, Fill());

		// The step's end enables the next tool once.
		Ok(host, "wait 2");
		// The extra two seconds let the next tool be enabled, and tool_no 2 shows it moved on only
		// once.
		Assert.Equal("Laser", Current());
		Assert.Equal(2, Play.Get<ToolsManager>("Tools").tool_no);
	}

	[Fact]
	public void TheScalpelCutsTheWoundLeftwardThenTheNextStageComes()
	{
		Host host = Surgery("SkinSurgery");
		Ok(host, "tap Tools/Scalpel", "wait 0.3");
		Assert.True(Active("Stage0/ScalpelHint/Arrow"));
		Assert.True(ColliderOn("Stage0/Wound"));

		Ok(host, "drag 3.5,0 -8,0");
		// A full leftward cut from 3.5 to -8 brings the mask from its start to x 0 and turns off
		// the wound's collider.
		Assert.Equal(0f, EngineHost.Find("Stage0/Wound/Cut/Mask").transform.localPosition.x);
		Assert.False(ColliderOn("Stage0/Wound"));
		Assert.False(Active("Stage0/ScalpelHint"));
		Assert.True(Active("CrossAndTick/Tick"));
		Ok(host, "wait 3");
		Assert.False(Active("Stage0"));
		Assert.True(Active("Stage1"));
	}

	[Fact]
	public void ACutStartsRightOfThePointReachedAndOnlyLeftwardMovesCount()
	{
		Host host = Surgery("SkinSurgery");
		Transform mask = EngineHost.Find("Stage0/Wound/Cut/Mask").transform;
		// This drag starts at x 0, left of the cut's start, so the mask stays at 6 and nothing is
		// cut.
		Ok(host, "tap Tools/Scalpel", "drag 0,0 -3,0");
		Assert.Equal(6f, mask.localPosition.x);

		Ok(host, "drag 3.5,0 1,0");
		// Worked numbers: the drag from 3.5 to 1 moves the mask from 6 to 4, which is 2 of its 6
		// units, so the fill is 1/3.
		Assert.Equal(4f, mask.localPosition.x, 2);
		Assert.Equal(1f / 3f, Fill(), 2);

		// Each of these three drags leaves the mask at 4: the first starts at 0.5, left of the
		// point reached at 1; the second ends at 2, right of it; the third moves rightward.
		Ok(host, "drag 0.5,0 -2,0", "drag 3.5,0 2,0", "drag 2,0 3.5,0");
		Assert.Equal(4f, mask.localPosition.x, 2);
	}

	[Fact]
	public void TheLaserFollowsThePointerAndBurnsEachBoilAway()
	{
		Host host = Surgery("SkinSurgery", Cut);
		Ok(host, "tap Tools/Laser");
		// Once the laser is pressed, the tip's x follows the tool's x and its collider is on.
		Assert.Equal(At("Tools/Laser").x, At("Stage1/LaserTip").x, 2);
		Assert.True(ColliderOn("Stage1/LaserTip"));

		Ok(host, "tap Stage1/Boils/Boil0", "wait 1");
		float alpha = Play.Get<SpriteRenderer>("Stage1/Boils/Boil0").color.a;
		Assert.InRange(alpha, 0.1f, 0.9f);
		// The fill mirrors the boil's fade, so an alpha of 0.4 gives a fill of 0.6.
		Assert.Equal(1f - alpha, Fill(), 2);

		// Leaving the boil pauses its fade.
		Ok(host, "drag Stage1/Boils/Boil0 0,-3");
		alpha = Play.Get<SpriteRenderer>("Stage1/Boils/Boil0").color.a;
		Ok(host, "wait 1");
		Assert.Equal(alpha, Play.Get<SpriteRenderer>("Stage1/Boils/Boil0").color.a, 2);

		Ok(host, "tap Stage1/Boils/Boil0", "wait 3");
		Assert.False(ColliderOn("Stage1/Boils/Boil0"));
		// A burnt boil loses its collider, its Back fades below 0.05, and Stage1 stays active
		// until the last boil is done.
		Assert.True(Play.Get<SpriteRenderer>("Stage1/Boils/Boil0/Back").color.a < 0.05f);
		Assert.True(Active("Stage1"));

		Ok(host, "tap Stage1/Boils/Boil1", "wait 5");
		Assert.True(Active("Stage2"));
		Assert.Equal("Applicator", Current());
	}

	[Fact]
	public void TheApplicatorPaintsEachPieceThenTheSameToolCleansTheBlood()
	{
		Host host = Surgery("SkinSurgery", Cut, Laser);
		Ok(host, "tap Tools/Applicator");
		Assert.True(Active("Stage2/Applicator"));
		Assert.False(Active("Stage2/Blood"));

		Ok(host, "drag Stage2/ApplicatorMasking/Pieces/Piece0 Stage2/ApplicatorMasking/Pieces/Piece3");
		// Painting adds children to the masking object next to Pieces, which is then hidden along
		// with the mask's collider.
		Assert.True(EngineHost.Find("Stage2/ApplicatorMasking").transform.childCount > 1);
		Assert.False(Active("Stage2/ApplicatorMasking/Pieces"));
		Assert.False(ColliderOn("Stage2/ApplicatorMasking"));
		Assert.True(Active("CrossAndTick/Tick"));
		Assert.Equal("Applicator", Current());

		Ok(host, "wait 1.5", "tap Tools/Applicator");
		Assert.True(Active("Stage2/Blood"));
		Ok(host, "drag Stage2/Blood/BloodMasking/Pieces/Spot0 Stage2/Blood/BloodMasking/Pieces/Spot2");
		Assert.True(EngineHost.Find("Stage2/Blood/BloodMasking").transform.childCount > 1);
		Assert.False(ColliderOn("Stage2/Blood/BloodMasking"));
		Assert.True(Active("CrossAndTick/Tick"));
		Assert.Equal("Needle", Current());
	}

	[Fact]
	public void APieceCountsOnce()
	{
		Host host = Surgery("SkinSurgery", Cut, Laser);
		Ok(host, "tap Tools/Applicator", "drag Stage2/ApplicatorMasking/Pieces/Piece0 Stage2/ApplicatorMasking/Pieces/Piece1");
		// Crossing two pieces fills half the bar, and going back over them leaves it at 0.5
		// because a piece counts only once.
		Assert.Equal(0.5f, Fill(), 3);
		Ok(host, "drag Stage2/ApplicatorMasking/Pieces/Piece1 Stage2/ApplicatorMasking/Pieces/Piece0");
		Assert.Equal(0.5f, Fill(), 3);
		Assert.Equal("Applicator", Current());
	}

	[Fact]
	public void TheNeedleStitchesTheWoundClosedPartByPart()
	{
		Host host = Surgery("SkinSurgery", Cut, Laser, Applicator, Blood);
		Ok(host, "tap Tools/Needle", "wait 0.3");
		Assert.True(Active("Stage2/NeedleHint/Arrow"));
		Assert.True(Active("Stage2/Stitches"));

		// After the first stitch the hint goes, the wound's own sprite is hidden and its left part
		// shrinks to 0.2 in y.
		Ok(host, Stitch[1]);
		Assert.False(Active("Stage2/NeedleHint"));
		Assert.False(Shown("Stage2/Wound"));
		Assert.Equal(0.2f, EngineHost.Find("Stage2/Wound/left").transform.localScale.y);
		// Each stitch adds 0.3 to the fill: 0.3 after one and 0.6 after two.
		Assert.Equal(0.3f, Fill(), 2);
		Ok(host, Stitch[2]);
		Assert.Equal(0.6f, Fill(), 2);
		Ok(host, Stitch[3]);
		Assert.Equal(0.2f, EngineHost.Find("Stage2/Wound/right/left").transform.localScale.y);
		Assert.True(Active("CrossAndTick/Tick"));
		// The third stitch shrinks the right part, shows the tick and disables MyDrawStitch, so no
		// more stitches can be drawn.
		Assert.False(Play.Get<MyDrawStitch>("Stage2/Stitches").enabled);
	}

	[Fact]
	public void AStitchEndingOnNothingOrOnItsStartGivesACross()
	{
		Host host = Surgery("SkinSurgery", Cut, Laser, Applicator, Blood);
		// The drag ends at 4,3, away from every stitch point, so a cross shows and goes away
		// within 1.5 seconds.
		Ok(host, "tap Tools/Needle", "drag Stage2/Stitches/Top1 4,3");
		Assert.True(Active("CrossAndTick/Cross"));
		Ok(host, "wait 1.5");
		Assert.False(Active("CrossAndTick/Cross"));
		Ok(host, "drag Stage2/Stitches/Top1 Stage2/Stitches/Top1");
		Assert.True(Active("CrossAndTick/Cross"));
		Ok(host, "wait 0.1");
		// A stitch back to its own start adds no child to the wound, leaves the fill at 0 and
		// keeps the Needle in turn.
		Assert.Equal(0, EngineHost.Find("Stage2/Wound").transform.childCount);
		Assert.Equal(0f, Fill());
		Assert.Equal("Needle", Current());
	}

	[Fact]
	public void TheForcepsMoveTheBonesTheRodAndThePlate()
	{
		// The scalpel cut is the same first step in the bone scene.
		Host host = Surgery("BoneSurgery", Cut);
		// Nothing moves before the forceps are pressed.
		Ok(host, "drag Stage1/ForcepObjs/BrokenBone0 0,-3");
		Assert.Equal(-1.5f, At("Stage1/ForcepObjs/BrokenBone0").x);

		Ok(host, "tap Tools/Forceps", "wait 1");
		// Pressing the forceps brings the tray up to y -3.8 within a second and turns its collider
		// on.
		Assert.Equal(-3.8f, At("BottomTray").y, 2);
		Assert.True(ColliderOn("BottomTray/tray"));
		Ok(host, "drag Stage1/ForcepObjs/BrokenBone0 BottomTray/tray");
		Assert.True(Active("BottomTray/TrayBones/TrayBone0"));
		Assert.False(Shown("Stage1/ForcepObjs/BrokenBone0"));
		// One of the two broken bones on the tray gives a fill of 0.5, and the new bone slots
		// appear only after the second.
		Assert.Equal(0.5f, Fill());
		Assert.False(Active("Stage1/NewBoneColliders"));
		Ok(host, "drag Stage1/ForcepObjs/BrokenBone1 BottomTray/tray", "wait 2");
		Assert.True(Active("Stage1/NewBoneColliders"));
		Assert.False(ColliderOn("BottomTray/tray"));

		// A new bone fits only the slot of its name.
		Ok(host, "drag Stage1/ForcepObjs/Bone1 Stage1/NewBoneColliders/Bone0");
		Assert.False(Shown("Stage1/NewBoneColliders/Bone0"));
		Ok(host, "drag Stage1/ForcepObjs/Bone0 Stage1/NewBoneColliders/Bone0", "drag Stage1/ForcepObjs/Bone1 Stage1/NewBoneColliders/Bone1");
		Assert.True(Shown("Stage1/NewBoneColliders/Bone0"));
		Assert.True(Shown("Stage1/NewBoneColliders/Bone1"));
		Assert.False(Shown("Stage1/ForcepObjs/Bone1"));

		Ok(host, "drag Stage1/ForcepObjs/SteelRod Stage1/NewBoneColliders/SteelRodCollider", "wait 3");
		// The rod snaps to its collider's position, and this last forceps step brings in Stage2
		// with the PlateForceps.
		Assert.Equal(At("Stage1/NewBoneColliders/SteelRodCollider"), At("Stage1/NewBoneColliders/SteelRodCollider/SteelRod"));
		Assert.True(Active("Stage2"));
		Assert.Equal("PlateForceps", Current());

		Ok(host, "tap Tools/PlateForceps", "wait 1", "drag Stage2/PlateObjs/Plate BottomTray/tray");
		Assert.True(Shown("BottomTray/TrayPlate"));
		Assert.Equal("Needle", Current());
		Ok(host, Stitch);
		Ok(host, "wait 2");
		Assert.Equal("operateNow", host.SceneName);
	}

	[Fact]
	public void ASurgeryTaskStartedInTheHospitalIsCompleteAfterTheSurgery()
	{
		// Starts from the hospital instead of loading the scene directly, so the kept objects come
		// from real play.
		Host host = Play.Hospital();
		Ok(host, "click Canvas/StoreIcon", "click Canvas/Store/Cancel", "wait 1820", "click Canvas/TaskIcon");
		string task = TaskPath(4);
		// Starting task 4 from its popup loads SkinSurgery within 1.5 seconds.
		Ok(host, "click " + task, "click Canvas/TaskPopup_2/TaskButton/Start", "wait 1.5");
		Assert.Equal("SkinSurgery", host.SceneName);

		Ok(host, Cut);
		Ok(host, Laser);
		Ok(host, Applicator);
		Ok(host, Blood);
		Ok(host, Stitch);
		Ok(host, "wait 2");
		Assert.Equal("operateNow", host.SceneName);
		Ok(host, "wait 1", "click Canvas/TaskIcon");
		// The path is looked up again after the return, since the hospital scene was loaded anew.
		task = TaskPath(4);
		// A Status of 2 is the state in which the task can be claimed, and claiming it adds 300
		// cash.
		Assert.Equal(2, Play.Get<Task>(task).Status);
		int cash = TopBar._topBar.Cash;
		Ok(host, "click " + task, "click Canvas/TaskPopup_2/TaskButton/Claim", "wait 1");
		Assert.Equal(cash + 300, TopBar._topBar.Cash);

		// The store of the first visit is gone: a video pays once.
		int hearts = TopBar._topBar.Hearts;
		// A video in the store adds 2 hearts once the store is opened again after the surgery.
		Ok(host, "click Canvas/StoreIcon", "click Canvas/Store/Video", "wait 1");
		Assert.Equal(hearts + 2, TopBar._topBar.Hearts);
	}

	/// <summary>The path of the open task with that ID in the task bar.</summary>
	static string TaskPath(int id)
	{
		// Children are matched by taskID, and the path uses the "#index" form, so the index must
		// be taken from the current task bar.
		Transform tasks = EngineHost.Find("Canvas/TaskPopup_1/Tasks").transform;
		for (int i = 0; i < tasks.childCount; i++)
			if (tasks.GetChild(i).GetComponent<Task>().taskID == id)
				return "Canvas/TaskPopup_1/Tasks/#" + i;
		// Assert.Fail throws, so the null return is only there to end the method.
		Assert.Fail("no task " + id);
		return null;
	}
}
