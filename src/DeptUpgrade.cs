using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Ward upgrade: ten more beds and a cycle thirty seconds shorter.
/// </summary>
public class DeptUpgrade : MonoBehaviour {

	public Text bed_from, bed_to, time_from, time_to;
	public int upgrade_cost;
	public Department wardDept;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable () {
		bed_from.text = wardDept.BedCapacity.ToString();
		bed_to.text =  (wardDept.BedCapacity + 10).ToString();

		time_from.text =   Numbers.SecToString ( Mathf.CeilToInt(wardDept.TotalGeneralTime) );
		// For example, a 120 s cycle becomes 90 s; a cycle of 30 s or less stays as it is.
		time_to.text = Numbers.SecToString ( Mathf.CeilToInt(wardDept.TotalGeneralTime > 30 ? wardDept.TotalGeneralTime - 30 : wardDept.TotalGeneralTime) );
	}
	
	public void UpgradeButton () {

		// The new bed count is parsed back from the preview text, so OnEnable must run first.
		wardDept.BedCapacity =  int.Parse(bed_to.text);
		if (wardDept.TotalGeneralTime > 30)
			wardDept.TotalGeneralTime = wardDept.TotalGeneralTime - 30;

		// The charge is twice upgrade_cost, and cash isn't checked first.
		TopBar._topBar.DecreaseCash(upgrade_cost * 2);

		DataManager._dataManager.SaveGame();

		gameObject.SetActive(false);
	}
	public void Close () {
		SoundController._SC.CloseTap();
		gameObject.SetActive(false);
	}
}
