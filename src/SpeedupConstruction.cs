/*
 * On enable, shows the selected department's speed-up cost, with zero shown as Free; the buttons
 * forward a speed-up or close the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedupConstruction : MonoBehaviour {
	public Text speedupCost;
	void OnEnable()
	{
		int cost = SelectionManager._selectionManager.Dept.speedUpConstructionCost;
		if (cost == 0) {
			speedupCost.text = "Free";
		}
		else {
			speedupCost.text = cost.ToString ();
		}
	}

	public void speedup()
	{
		SelectionManager._selectionManager.SpeedupDepartmentConstruction ();
	}

	public void Cancel()
	{
		gameObject.SetActive (false);
	}
}
