/*
 * Saves and restores the game as one XML file. The root's children are a Time element followed by
 * elements that each department, staff member, task, the task manager and the top bar write
 * themselves. LoadGame walks those children in file order and hands each to its owner by element
 * name, writing the file first when none exists.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;

public class DataManager :MonoBehaviour {

	public static DataManager _dataManager;
	string configFilename = "Config.dat";

	void Start()
	{
		// The 0.1 s delay starts loading after the scene's Awake and Start calls have run, so the
		// singletons it reads are set.
		Invoke ("LoadGame", 0.1f);
	}

	void Awake()
	{
		_dataManager = this;
	}

	public void SaveGame()
	{
		string path = pathForDocumentsFile(configFilename);
		XmlDocument xmlDoc = new XmlDocument();
		// The parsed sample only supplies a root element named item; RemoveAll empties it before
		// the save children are added.
		xmlDoc.LoadXml ("<item><name>wrench</name></item>");
		xmlDoc.DocumentElement.RemoveAll ();

		//Time Element
		XmlElement timeElem = xmlDoc.CreateElement("Time");
		timeElem.SetAttribute ("value",DateTime.Now.ToString());
		xmlDoc.DocumentElement.AppendChild(timeElem);
		//Department Element
		foreach (Department _dept in DataTypes._dataTypes.depts) {
			_dept.SaveDepartment (xmlDoc);
		}
		//Staff Element
		foreach (Staff _staff in DataTypes._dataTypes.staff) {
			_staff.SaveStaff (xmlDoc);
		}
		//Task Element
		foreach (Transform _task in DataTypes._dataTypes.AllTasks) {
			Task myTask = _task.GetComponent<Task>();
			myTask.SaveTask (xmlDoc);
		}
		//Task Manager
		TaskManager._taskManager.SaveTaskManager(xmlDoc);
		//Top Bar
		TopBar._topBar.SaveTopBar (xmlDoc);
		xmlDoc.Save(path);
	}


	public void LoadGame()
	{
		string path = pathForDocumentsFile(configFilename);
		// With no file yet, saving the current scene state creates one, so the load below has a
		// file to read.
		if (!File.Exists(path)) {
			SaveGame ();
		}

		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, DTDs or external entities named in the file are not fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.Load(path);
		if (xmlDoc != null) {

			XmlElement rootItem = xmlDoc.DocumentElement;
			XmlNodeList nodeList = rootItem.ChildNodes;
			foreach (XmlElement node in nodeList) {
				//Time Element
				if (node.Name == "Time") {
					DateTime currTime = DateTime.Now;
					DateTime prevTime = DateTime.Parse(node.GetAttribute("value"));
					// Stores the seconds since the last save; a save at 10:00:00 read at 10:05:00
					// gives 300.
					TimeController.timeAfterLastRun = currTime.Subtract(prevTime).TotalSeconds;
				}
				//Department Element
				else if (node.Name == "Department") {
					int id = int.Parse(node.GetAttribute("DeptID"));
					// Saved IDs start at 1 and the array at 0, so DeptID 3 maps to depts[2]; this
					// relies on depts being ordered by ID.
					Department dept = DataTypes._dataTypes.depts[id-1];
					dept.LoadDepartment (node);
				}
				//Staff Element
				else if (node.Name == "Staff") {
					int id = int.Parse(node.GetAttribute("StaffID"));
					Staff staff = DataTypes._dataTypes.GetStaff(id);
					// A staff ID that the scene doesn't hold is skipped.
					if (staff != null)
						staff.LoadStaff (node);
				}
				//Task Element
				else if (node.Name == "Task") {
					//instantiate Task
					GameObject gameObj = TaskManager._taskManager.InstantiateTask();
					Task myTask = gameObj.GetComponent<Task>();
					myTask.LoadTask(node);
				}
				//TaskManager
				else if (node.Name == "TaskManager") {
					TaskManager._taskManager.LoadTaskManager(node);
				}
				//Top Bar
				else if (node.Name == "TopBar") {
					TopBar._topBar.LoadTopBar(node);
				}
			}
		}
	}
	public static string pathForDocumentsFile(string filename)
	{
		//IOS devices
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Example: a dataPath of /a/App.app/Data loses five characters to /a/App.app, then its
			// last segment to /a, giving /a/Documents/Config.dat.
			string path = Application.dataPath.Substring(0, Application.dataPath.Length-5);
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(Path.Combine(path, "Documents"), filename);
		}
		//Android
		else if (Application.platform == RuntimePlatform.Android)
		{
			string path = Application.persistentDataPath;
			// Android and other platforms save in the parent folder of the chosen Unity path.
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
		//Other platforms
		else
		{
			string path = Application.dataPath;
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
	}
}
