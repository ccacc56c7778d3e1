/*
 * Whenever this panel is enabled, every direct child of mainPanel is reactivated, so entries
 * hidden earlier show again.
 */
using UnityEngine;

public class Dept_AvailableStaffParent : MonoBehaviour {
	public Transform mainPanel;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable()
	{
		foreach (Transform child in mainPanel) {
			child.gameObject.SetActive (true);
		}
	}
}
