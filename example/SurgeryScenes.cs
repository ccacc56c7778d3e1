using UnityEngine;

/// <summary>
/// The surgery scenes, named by the Surgery tasks that load them. "SkinSurgery": scalpel, laser (stage 1
/// to 2), applicator, blood, needle. "BoneSurgery": scalpel, forceps for the broken bones, the new bones
/// and the steel rod (stage 1 to 2), forceps for the plate, needle. Main paths: Tools/Scalpel (the
/// ToolsManager is on Tools, the tools stand at the left edge), Surgery (ChangeScene, SurgeryEnd),
/// ProgressBar/Fill, CrossAndTick/Tick|Cross, Stage0/Wound, Stage1/Boils/Boil0,
/// Stage2/ApplicatorMasking/Pieces/Piece0, Stage2/Blood/BloodMasking/Pieces/Spot0, Stage2/Stitches/Top1,
/// Stage1/ForcepObjs/BrokenBone0|Bone0|SteelRod, Stage1/NewBoneColliders/Bone0|SteelRodCollider,
/// Stage2/PlateObjs/Plate, BottomTray/tray.
/// </summary>
public static class SurgeryScenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("SkinSurgery", BuildSkin);
		EngineHost.RegisterScene("BoneSurgery", BuildBone);
	}

	public static void BuildSkin()
	{
		ToolsManager manager;
		GameObject[] stages = Common(out manager);
		GameObject scalpel = Tool("Scalpel", manager, 3f), laser = Tool("Laser", manager, 1.5f);
		GameObject applicator = Tool("Applicator", manager, 0f), needle = Tool("Needle", manager, -1.5f);
		Tools(manager, scalpel, laser, applicator, applicator, needle);
		Cut(stages[0], scalpel);

		GameObject boils = Kit.Obj("Boils", stages[1]);
		Boil(boils, "Boil0", -2f, 1.5f);
		Boil(boils, "Boil1", 2.5f, -1f);
		GameObject tip = Kit.Sprite("LaserTip", stages[1], 0f, -4f, 0.6f, 0.6f).gameObject;
		tip.GetComponent<BoxCollider2D>().enabled = false;
		Kit.Add<LaserBoils>(tip).total_collisions = 2;
		Kit.Add<ToolLaser>(laser).toolLaser = tip;

		GameObject prefabs = Kit.Obj("Prefabs");
		ToolApplicator app = Kit.Add<ToolApplicator>(applicator);
		GameObject area = Rub(stages[2], "ApplicatorMasking", "Piece", 4);
		app.Applicator = Kit.Obj("Applicator", stages[2]);
		app.toolApplicator = Kit.Sprite("ApplicatorTip", app.Applicator, 6f, -4f, 1f, 1f).gameObject;
		ApplyApplicator apply = Kit.Add<ApplyApplicator>(app.toolApplicator);
		apply.ApplicatorCollider = area;
		apply.MaskingObj = Kit.Sprite("ApplicatorMask", prefabs).gameObject;
		apply.total_collision = 4;

		app.Blood = Kit.Obj("Blood", stages[2]);
		app.toolBlood = Kit.Sprite("BloodTip", app.Blood, 6f, -4f, 1f, 1f).gameObject;
		CleanBlood clean = Kit.Add<CleanBlood>(app.toolBlood);
		clean.BloodCollider = Rub(app.Blood, "BloodMasking", "Spot", 3);
		clean.MaskingObj = Kit.Sprite("BloodMask", prefabs).gameObject;
		clean.total_collision = 3;

		app.app_hint = Kit.Sprite("ApplicatorHint", stages[2], 0f, 1.5f).gameObject;
		app.app_hint.transform.localScale = new Vector3(0f, 1f, 1f);
		SpriteRenderer bloodHint = Kit.Sprite("BloodHint", stages[2], 0f, 1.5f);
		bloodHint.color = new Color(1f, 1f, 1f, 0f);
		app.blood_hint = bloodHint.gameObject;
		app.app_hint.SetActive(false);
		bloodHint.gameObject.SetActive(false);
		app.Applicator.SetActive(false);
		app.Blood.SetActive(false);
		prefabs.SetActive(false);

		Stitching(stages[2], needle);
		stages[1].SetActive(false);
		stages[2].SetActive(false);
	}

	public static void BuildBone()
	{
		ToolsManager manager;
		GameObject[] stages = Common(out manager);
		GameObject scalpel = Tool("Scalpel", manager, 3f), forceps = Tool("Forceps", manager, 1.5f);
		GameObject plateForceps = Tool("PlateForceps", manager, 0f), needle = Tool("Needle", manager, -1.5f);
		Tools(manager, scalpel, forceps, plateForceps, needle);
		Cut(stages[0], scalpel);

		// The tray waits below the screen; bones and the plate are dropped on its child "tray".
		GameObject trayRoot = Kit.Sprite("BottomTray", null, 0f, -6.5f).gameObject;
		BottomTray tray = Kit.Add<BottomTray>(trayRoot);
		tray.inY = -3.8f;
		tray.outY = -6.5f;
		tray.tray = Kit.Sprite("tray", trayRoot, 0f, 0f, 6f, 1.4f).gameObject;
		tray.tray.GetComponent<BoxCollider2D>().enabled = false;
		GameObject trayBones = Kit.Obj("TrayBones", trayRoot);
		SpriteRenderer trayPlate = Kit.Sprite("TrayPlate", trayRoot, 1.5f, 0f);
		trayPlate.enabled = false;

		// Stage 1: the broken bones come out onto the tray, the new bones go into the slots of their
		// names (which appear then, with the rod's place), and the rod goes onto its place.
		GameObject objs = Kit.Obj("ForcepObjs", stages[1]);
		GameObject slots = Kit.Obj("NewBoneColliders", stages[1]);
		for (int i = 0; i < 2; i++)
		{
			float x = i == 0 ? -1.5f : 1.5f;
			BrokenBoneCollision broken = Kit.Add<BrokenBoneCollision>(Draggable("BrokenBone" + i, objs, x, 1f, 2.5f, 0.6f));
			broken.total_bones = 2;
			broken.trayBrokenBones = trayBones;
			broken.newBoneColliders = slots;
			Kit.Sprite("TrayBone" + i, trayBones, i * 1.5f - 2.5f, 0f).gameObject.SetActive(false);
		}
		for (int i = 0; i < 2; i++)
		{
			Draggable("Bone" + i, objs, 5.5f, 3f - i * 1.5f, 2.5f, 0.6f);
			SpriteRenderer slot = Kit.Sprite("Bone" + i, slots, i == 0 ? -1.5f : 1.5f, 1f, 2.5f, 0.6f);
			slot.enabled = false;
			Kit.Add<NewBoneCollision>(slot.gameObject).total_collisions = 2;
		}
		Kit.Add<SteelRod>(Draggable("SteelRod", objs, 5.5f, -0.5f, 3f, 0.3f));
		Kit.Sprite("SteelRodCollider", slots, 0f, 1f, 4f, 0.3f);
		slots.SetActive(false);
		Kit.Add<ToolForcep>(forceps).forcep_objs = objs;

		// Stage 2: the plate goes onto the tray, then the wound is stitched.
		GameObject plates = Kit.Obj("PlateObjs", stages[2]);
		Kit.Add<PlateCollision>(Draggable("Plate", plates, 3.5f, 2.5f, 2f, 0.8f)).forcepObj = trayPlate.gameObject;
		Kit.Add<ToolForcep>(plateForceps).forcep_objs = plates;

		Stitching(stages[2], needle);
		stages[1].SetActive(false);
		stages[2].SetActive(false);
	}

	/// <summary>The camera, the tools' manager, ChangeScene and SurgeryEnd, the bar, tick and cross, and three stages.</summary>
	static GameObject[] Common(out ToolsManager manager)
	{
		StartScenes.Camera();
		OperateNowScene.MusicButton(Kit.Obj("Canvas"));
		manager = Kit.Add<ToolsManager>(Kit.Obj("Tools"));
		GameObject surgery = Kit.Obj("Surgery");
		ChangeScene change = Kit.Add<ChangeScene>(surgery);
		Kit.Add<SurgeryEnd>(surgery);

		GameObject bar = Kit.Obj("ProgressBar", null, 0f, 4.4f);
		ProgressBar progress = Kit.Add<ProgressBar>(bar);
		progress.fill = Kit.Image("Fill", bar);
		progress.inY = 4.4f;
		progress.outY = 6f;

		GameObject signs = Kit.Obj("CrossAndTick");
		CrossAndTick crossTick = Kit.Add<CrossAndTick>(signs);
		crossTick.tick = Kit.Image("Tick", signs).gameObject;
		crossTick.cross = Kit.Image("Cross", signs).gameObject;
		crossTick.tick.SetActive(false);
		crossTick.cross.SetActive(false);

		change.stages = new GameObject[] { Kit.Obj("Stage0"), Kit.Obj("Stage1"), Kit.Obj("Stage2") };
		return change.stages;
	}

	/// <summary>A tool at the left edge: a sprite with a box, child 0 its pressed sprite, pressed as its event trigger would.</summary>
	static GameObject Tool(string name, ToolsManager manager, float y)
	{
		GameObject tool = Kit.Sprite(name, manager.gameObject, -7.6f, y, 1.2f, 1.2f).gameObject;
		tool.tag = "Untagged";
		Kit.Sprite("Pressed", tool).gameObject.SetActive(false);
		Kit.Add<HostToolPress>(tool).manager = manager;
		return tool;
	}

	static void Tools(ToolsManager manager, params GameObject[] tools)
	{
		manager.tools = tools;
		manager.total_tools = tools.Length;
	}

	/// <summary>
	/// The wound to cut from x 3 leftward to x -3; its box reaches to x 4 so that a cut can start right
	/// of it. The mask's x (from 6 down to 0) is the pointer's local x plus 3, as "Cut" sits at x -3.
	/// </summary>
	static void Cut(GameObject stage, GameObject scalpel)
	{
		GameObject wound = Kit.Sprite("Wound", stage, 0f, 0f, 8f, 1f).gameObject;
		MyWoundCut cut = Kit.Add<MyWoundCut>(wound);
		cut.boxCollider2D = wound.GetComponent<BoxCollider2D>();
		cut.boxCollider2D.enabled = false;
		cut.mask = Kit.Sprite("Mask", Kit.Obj("Cut", wound, -3f), 6f).gameObject;
		cut.factor = 3f;
		cut.maskX = 6f;
		cut.currentBeginPoint = 6f;

		ToolScalpel tool = Kit.Add<ToolScalpel>(scalpel);
		tool.wound = wound;
		tool.hint = Kit.Obj("ScalpelHint", stage, 0f, 1.2f);
		tool.arrow_hint = Kit.Sprite("Arrow", tool.hint, -2.5f).gameObject;
		tool.arrow_hint.SetActive(false);
		tool.hint.SetActive(false);
	}

	static void Boil(GameObject parent, string name, float x, float y)
	{
		GameObject boil = Kit.Sprite(name, parent, x, y, 1f, 1f).gameObject;
		boil.tag = "ColliderTag";
		Kit.Sprite("Back", boil);
	}

	/// <summary>An area to rub (named for its step's script) with its pieces, 1.5 apart on a row.</summary>
	static GameObject Rub(GameObject parent, string name, string piece, int count)
	{
		GameObject area = Kit.Sprite(name, parent, 0f, 0f, 6f, 2f).gameObject;
		GameObject pieces = Kit.Obj("Pieces", area);
		for (int i = 0; i < count; i++)
			Kit.Sprite(piece + i, pieces, (i - (count - 1) / 2f) * 1.5f, 0f, 0.8f, 0.8f).gameObject.tag = "ApplicatorColliderTag";
		return area;
	}

	/// <summary>An object that the forceps make movable, in front of the slots and the tray.</summary>
	static GameObject Draggable(string name, GameObject parent, float x, float y, float w, float h)
	{
		GameObject go = Kit.Sprite(name, parent, x, y, w, h).gameObject;
		go.transform.localPosition = new Vector3(x, y, -1f);
		Kit.Add<DragMoveTool>(go);
		return go;
	}

	/// <summary>
	/// The wound to stitch (its edge from x -3 to 3) and the needle's "Stitches" (MyDrawStitch), shown
	/// when the needle is released, with its stitch points: Top0..4 above, Bottom0..4 below, at x -2.4 to
	/// 2.4, so that the open part always has a pair across it. Stitched at x -1.2, 1.2, 0 (pairs 1, 3, 2),
	/// the wound closes in three.
	/// </summary>
	static void Stitching(GameObject stage, GameObject needle)
	{
		GameObject wound = Kit.Sprite("Wound", stage).gameObject;
		Kit.Add<EdgeCollider2D>(wound).points = new Vector2[] { new Vector2(-3f, 0f), new Vector2(3f, 0f) };
		Kit.Add<GetLocalPoint>(wound);

		GameObject stitches = Kit.Obj("Stitches", stage);
		MyDrawStitch draw = Kit.Add<MyDrawStitch>(stitches);
		draw.wound = wound;
		float[] xs = { -2.4f, -1.2f, 0f, 1.2f, 2.4f };
		for (int i = 0; i < xs.Length; i++)
		{
			Kit.Add<MyStitchCollider>(Kit.Sprite("Top" + i, stitches, xs[i], 1.2f, 0.5f, 0.5f).gameObject).stitchesManager = draw;
			Kit.Add<MyStitchCollider>(Kit.Sprite("Bottom" + i, stitches, xs[i], -1.2f, 0.5f, 0.5f).gameObject).stitchesManager = draw;
		}
		stitches.SetActive(false);

		ToolNeedle tool = Kit.Add<ToolNeedle>(needle);
		tool.lineRenderer = stitches;
		GameObject hint = Kit.Obj("NeedleHint", stage, 0f, 2.2f);
		tool.hints = new GameObject[] { Kit.Sprite("Arrow", hint, -2f).gameObject };
		hint.SetActive(false);
	}
}
