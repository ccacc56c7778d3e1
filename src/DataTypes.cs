using UnityEngine;

/// <summary>
/// Scene-wide registry of departments, staff and tasks, reached through the static _dataTypes.
/// </summary>
public class DataTypes : MonoBehaviour {
	//All Departments
	public Department[] depts;
	//All Staff to be used
	public Staff[] staff;
	//All Tasks in the scene
	[Space(10)]
	public Transform AllTasks;
	public GameObject[] TheTasks;
	//Reference
	public static DataTypes _dataTypes;

	private Department thisDept;
	private Staff thisStaff;
	private Task thisTask;

	void Awake()
	{
		_dataTypes = this;
	}

	#region Getters
	public Department GetDepartment(int id)
	{
		// An id of 0 means no department and returns null.
		if (id != 0) {
			thisDept = null;
			for (int i = 0; i < depts.Length; i++) {
				if (depts [i].DeptID == id) {
					thisDept = depts[i];
					break;
				}
			}
			// When nothing matches, this returns null.
			return thisDept;
		} else {
			thisDept = null;
			return thisDept;
		}
	}

	public Staff GetStaff(int id)
	{
		thisStaff = null;
		for (int i = 0; i < staff.Length; i++) {
			if (staff [i].StaffID == id) {
				thisStaff = staff[i];
				break;
			}
		}
		// When nothing matches, this returns null.
		return thisStaff;
	}

	public Task GetTask(int id)
	{
		thisTask = null;
		foreach (Transform _task in AllTasks) {
			Task _t = _task.GetComponent<Task>();
			if (_t.taskID == id) {
				thisTask = _t;
				break;  
			}
		}
		// A missing id returns null.
		return thisTask;
	}
	#endregion
}
