/*
 * Drives a department's row of staff holders, the children of holders: it opens slots up to a
 * capacity, fills or clears one slot by index, and slides the outer slots apart.
 */
using UnityEngine;

public class Dept_StaffHolderParent : MonoBehaviour {
	public GameObject holders;

	public void SetHolders(int staffCapacity)
	{
		// Only the first staffCapacity children change; capacity 2 opens children 0 and 1 and
		// leaves child 2 as it was.
		for (int i = 0; i < staffCapacity; i++) {
			holders.transform.GetChild (i).transform.GetChild (0).gameObject.SetActive (false);
			holders.transform.GetChild (i).GetComponent<Dept_StaffHolder> ().IsAvailable = true;
		}
	}

	public void AssignHolder (int holder_no, int staff_id)
	{
		// holder_no is a child index from 0; a staff_id of 0 clears the slot instead of filling
		// it.
		holders.transform.GetChild (holder_no).
					GetComponent<Dept_StaffHolder> ().
							AssignHolder (staff_id);
	}

	public void ChangeHolderPosition()
	{
		// Children 0 and 2 slide to local x -200 and 200 over 0.3 s, and the middle one stays put.
		iTween.MoveTo (holders.transform.GetChild (0).gameObject , iTween.Hash
			(
				"x" , -200,
				"time", 0.3f,
				"easetype" , iTween.EaseType.easeOutBack,
				"islocal", true
				));
		iTween.MoveTo (holders.transform.GetChild (2).gameObject , iTween.Hash
			(
				"x" , 200,
				"time", 0.3f,
				"easetype" , iTween.EaseType.easeOutBack,
				"islocal", true
				));
	}

	public void ChangffeHolderPosition()
	{
		iTween.MoveTo (holders.transform.GetChild (0).gameObject , iTween.Hash
			(
				"x" , -200,
				"time", 0.3f,
				"easetype" , iTween.EaseType.easeOutBack,
				"islocal", true
				));
		iTween.MoveTo (holders.transform.GetChild (2).gameObject , iTween.Hash
			(
				"x" , 200,
				"time", 0.3f,
				"easetype" , iTween.EaseType.easeOutBack,
				"islocal", true
				));
	}
}
