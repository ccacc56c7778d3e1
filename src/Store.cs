/*
 * Runs the store popup: tabs switch between sub-stores, package buttons open the purchase popup
 * with fixed values, and a rewarded video grants hearts. Only one tab and one sub-store are shown
 * at a time, tracked in prevTab and prevStoreType.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Store : MonoBehaviour {
	//Store Variables
	public GameObject SubStores;
	public BuyHeartsPopup _buyHeartsPopup;
	//To Handel Store Tab Animation
	public GameObject prevTab;
	public GameObject prevStoreType;

	// Use this for initialization
	void Start () {
		// A watched rewarded video is reported here.
		ConsoliAds.RewardedVideoCompleted += RewardStatus;
	}

	void OnDestroy () {
		// Unsubscribing keeps the static ad event from calling this handler after the store is
		// destroyed.
		ConsoliAds.RewardedVideoCompleted -= RewardStatus;
	}
	/// <summary>
	/// The selected tab's highlight child is turned on and its button is made non-interactive so
	/// it cannot be tapped again.
	/// </summary>
	public void ClickTab(GameObject tab)
	{
		SoundController._SC.PlayTabTap ();
		tab.transform.GetChild (0).gameObject.SetActive (true);
		if (prevTab != null) {
			prevTab.transform.GetChild (0).gameObject.SetActive (false);
			prevTab.GetComponent<Button> ().interactable = true;
			prevTab = tab;
			prevTab.GetComponent<Button> ().interactable = false;
			// A tab's sibling index picks the sub-store at the same index under SubStores, so the
			// third tab opens child 2.
			OpenSubStore (tab.transform.GetSiblingIndex());
		} else {
			prevTab = tab;
			prevTab.GetComponent<Button> ().interactable = false;
			OpenSubStore (tab.transform.GetSiblingIndex());
		}
	}

	void OpenSubStore(int index)
	{
		GameObject gObj = SubStores.transform.GetChild (index).gameObject;
		gObj.SetActive (true);
		// The old sub-store is hidden only after the new one is shown; on the first call there is
		// none to hide.
		if (prevStoreType != null) {
			prevStoreType.SetActive (false);
			prevStoreType = gObj;
		}
		else {
			prevStoreType = gObj;
		}
	}

	public void GetCash(int packageNo)
	{
		SoundController._SC.ButtonTap ();
		// Package numbers outside 1 to 5 open nothing.
		if (packageNo == 1) {
			_buyHeartsPopup.OpenPopup ("Cash", 100, 1);
		} else if (packageNo == 2) {
			_buyHeartsPopup.OpenPopup ("Cash", 400, 3);
		} else if (packageNo == 3) {
			_buyHeartsPopup.OpenPopup ("Cash", 700, 5);
		} else if (packageNo == 4) {
			_buyHeartsPopup.OpenPopup ("Cash", 1000, 7);
		} else if (packageNo == 5) {
			_buyHeartsPopup.OpenPopup ("Cash", 1500, 10);
		}
	}

	public void GetConsumables(int packageNo)
	{
		SoundController._SC.ButtonTap ();
		// Numbers 1 to 3 give Coffee and 4 to 6 give Drink; other numbers open nothing.
		if (packageNo == 1) {
			_buyHeartsPopup.OpenPopup ("Coffee", 2, 4);
		} else if (packageNo == 2) {
			_buyHeartsPopup.OpenPopup ("Coffee", 3, 5);
		} else if (packageNo == 3) {
			_buyHeartsPopup.OpenPopup ("Coffee", 5, 10);
		} else if (packageNo == 4) {
			_buyHeartsPopup.OpenPopup ("Drink", 2, 8);
		} else if (packageNo == 5) {
			_buyHeartsPopup.OpenPopup ("Drink", 8, 30);
		} else if (packageNo == 6) {
			_buyHeartsPopup.OpenPopup ("Drink", 10, 38);
		}
	}

	public void PlayRewardedVideo()
	{
		SoundController._SC.PlayTabTap ();
		ConsoliAds.Instance.ShowRewardedVideo (1);
	}

	public void CheckAdStatus()
	{
	}

	public void RewardStatus()
	{
		// Each completed video adds 2 hearts and saves at once.
		TopBar._topBar.IncreaseHearts (2);
		DataManager._dataManager.SaveGame ();
	}

	public void Cancel()
	{
		SoundController._SC.CloseTap ();
		gameObject.SetActive (false);
	}
}
