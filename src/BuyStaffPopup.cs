/*
 * Confirms unlocking a staff member chosen elsewhere. On each enable it takes the staff collection
 * from SelectionManager._buyStaff, shows its cost, and shows a prompt that depends on whether
 * TopBar's cash covers it. OK checks the cash again, then marks the staff active, deducts the
 * cost, unlocks the collection, hides the popup and saves. With too little cash, OK does nothing
 * and the popup stays open.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyStaffPopup : MonoBehaviour {

	public Text mainText; 
	public Text costText;

	private Staff_StaffCollection _staffCollection;

	void Start(){

	}

	void OnEnable () {
		_staffCollection = SelectionManager._selectionManager._buyStaff;

		costText.text = _staffCollection.buyCost.ToString();

		if( TopBar._topBar.Cash >= _staffCollection.buyCost ){

			mainText.text = "Would you like to unlock\n" + 

				_staffCollection._staffScript.StaffName 

				+ "?";

		}
		else {
			mainText.text = "Sorry you dont have enough cash to unlock\n" + 
			_staffCollection._staffScript.StaffName + "!";
		}

	}
	
	public void  OK () {

		if( TopBar._topBar.Cash >= _staffCollection.buyCost ){
			SoundController._SC.PlayClaimReward();
			_staffCollection._staffScript.IsActive = true;

			TopBar._topBar.DecreaseCash(_staffCollection.buyCost );

			_staffCollection.UnlockStaff();

			gameObject.SetActive(false);

			DataManager._dataManager.SaveGame();
		}
	}

	public void Close (){
		SoundController._SC.CloseTap();
		gameObject.SetActive(false);	
	}

}
