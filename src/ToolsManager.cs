using UnityEngine;

public class ToolsManager : MonoBehaviour {

	public GameObject[] tools; //Holds all the tools to be used in the surgery
	public int tool_no; //current tool to be used
	public int total_tools; //Total tools to be used in the surgery
	
	private ProgressBar _progressBar;
	public GameObject curr_tool;
	public GameObject selectedTool;

	public bool canSelect;

    SurgeryEnd _surgeryEnd;
	
	// Use this for initialization
	void Start () {

        SoundController._SC.PlayBgMusic();

		_progressBar = FindObjectOfType<ProgressBar> ();

        _surgeryEnd = FindObjectOfType<SurgeryEnd>();

		EnableTool ();
	}
	
	/// <summary>
	/// tool_no is the index of the next tool. With total_tools 3, calls enable tools 0, 1 and 2,
	/// and the fourth call ends the surgery.
	/// </summary>
	public void EnableTool()
	{
		print ("Enabling Tool");
		_progressBar.BarOut ();
		// tool_no must never pass total_tools, and total_tools must not exceed tools.Length.
		if (tool_no != total_tools) {
			if(tool_no!=0)
			{
				// Untagging the previous tool leaves only the current one responding.
				tools[tool_no-1].tag="Untagged"; //Unenable the previous tool
			}
			curr_tool = tools[tool_no];
			curr_tool.tag="MoveTool"; //Enables the new tool
			Invoke("ShowHint", 1f);
			tool_no++; //Increase the current tool
			canSelect=true;
		}
		else
		{
			GameplayEnd();
		}
	}

	public void ShowHint()
	{
		print (MyUtils.GetBool (MyConstants.IS_FIRST_TIME_SURGERY));
		if(!MyUtils.GetBool(MyConstants.IS_FIRST_TIME_SURGERY))
		{
			// The pulse loops until its tween is stopped.
			iTween.ScaleTo (curr_tool, iTween.Hash ("scale", new Vector3(1.1f, 1.1f, 1.1f), "time", 0.15f, "islocal", true,
			                        "looptype",iTween.LoopType.pingPong));
		}
	}

	public void SelectCurrentTool(GameObject tool)
	{
		//If already a tool is selected then deselect
		if(selectedTool!=null)
		{
			//Disable pressed effect of Tool
			//Unpress the previous selected tool
			selectedTool.GetComponent<SpriteRenderer>().enabled=true; //Original one appears
			// Child 0 is the pressed sprite.
			selectedTool.transform.GetChild(0).gameObject.SetActive(false);
			iTween.ScaleTo(selectedTool, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		}

		selectedTool = tool;
		selectedTool.GetComponent<SpriteRenderer>().enabled=false; //Pressed effect appears
		selectedTool.transform.GetChild(0).gameObject.SetActive(true);
		iTween.ScaleTo (selectedTool, iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1.1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

	}

	/// <summary>
	/// Requires selectedTool to be non-null.
	/// </summary>
	public void UnselectCurrentTool()
	{
		//Un press the selected tool
		selectedTool.GetComponent<SpriteRenderer>().enabled=true; //Original one appears
		selectedTool.transform.GetChild(0).gameObject.SetActive(false);
		iTween.ScaleTo(selectedTool, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		selectedTool = null;

		// The 1 s delay lets the 0.5 s shrink finish before the next tool is enabled.
		Invoke ("EnableTool", 1f);
	}

	public void GameplayEnd()
	{
		print ("Gameplay End");
		_surgeryEnd.GameplayEnd ("s");
	}
}
