/*
 * Trades hearts for cash, coffee or energy capsules. OpenPopup stores the type, amount and heart
 * cost, sets the heading and icons for "Cash", "Coffee" or "Drink", and shows either the buy panel
 * or the not-enough-hearts panel by comparing the cost with TopBar's heart count. Okay later reads
 * the same buyType, cost and buyAmt fields, checks the hearts again and spends them. Close only
 * hides the popup. Okay depends on OpenPopup having run first, because those fields are set only
 * there.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup that trades hearts for cash, coffee or energy capsules; OpenPopup fills it in and Okay
/// completes the purchase.
/// </summary>
public class BuyHeartsPopup : MonoBehaviour {

	public GameObject popup;
	public int cost, buyAmt;
	public Text cost_txt, buyAmt_txt;
	public Text headingText, cannoyBuyText;

	public GameObject canBuy, cannotBuy;

	public Image BuyIcon, CostIcon;

	public Sprite coffeeIcon, drinkIcon, cashIcon, heartIcon;

	private string buyType;
	
	[Space(10)]
	public GameObject noteCoffee, noteCapsule;

	void Start () {
	
	}
	
	public void OpenPopup (string type, int _buy, int _cost) {

		// Both notes are hidden first so a note from an earlier opening does not stay visible;
		// only the matching type turns one back on.
		noteCoffee.SetActive(false);
		noteCapsule.SetActive(false);

		popup.SetActive(true);
		buyAmt = _buy;
		cost = _cost;
		buyType = type;

		if(buyType == "Cash"){
			headingText.text = "Buy Cash!";	
			BuyIcon.sprite = cashIcon;
			CostIcon.sprite = heartIcon;
		}

		if(buyType == "Coffee"){ 
			headingText.text = "Buy Coffee!";	
			BuyIcon.sprite = coffeeIcon;
			CostIcon.sprite = heartIcon;

			noteCoffee.SetActive(true);
		}

		if(buyType == "Drink") {
			headingText.text = "Buy Energy Capsules!";
			BuyIcon.sprite = drinkIcon;
			CostIcon.sprite = heartIcon;
			
			noteCapsule.SetActive(true);
		}

		// Both branches apply the same test. With 10 hearts, a cost of 10 shows the buy panel and
		// a cost of 11 shows the sorry panel.
		if(buyType == "Cash"){
			if(cost <= TopBar._topBar.Hearts){
				canBuy.SetActive(true);
				cannotBuy.SetActive(false);
			}
			else {
				canBuy.SetActive(false);
				cannoyBuyText.text = "Sorry, you don't have enough hearts";
				cannotBuy.SetActive(true);
			}
		} 
		else {
			if(cost <= TopBar._topBar.Hearts){
				canBuy.SetActive(true);
				cannotBuy.SetActive(false);

				
			}
			else {
				canBuy.SetActive(false);
				cannoyBuyText.text = "Sorry, you don't have enough hearts";
				cannotBuy.SetActive(true);
			}
		}

		cost_txt.text = cost.ToString();
		buyAmt_txt.text = buyAmt.ToString();

		BuyIcon.SetNativeSize();
		CostIcon.SetNativeSize();
	}

	public void Okay () { 

		if(buyType == "Cash"){
			// Hearts are checked again here because they may have changed since the popup opened.
			// For Cash, TopBar.BuyCash receives both the amount and the cost, while coffee and
			// drinks deduct hearts and add stock here.
			if(cost <= TopBar._topBar.Hearts){
				SoundController._SC.PlayClaimReward();
				TopBar._topBar.BuyCash(buyAmt, cost);
			}
		}
		else{ 
			if(cost <= TopBar._topBar.Hearts){

				if(buyType == "Coffee"){ 
					TopBar._topBar.DecreaseHearts(cost);
					TopBar._topBar.Coffees = TopBar._topBar.Coffees + buyAmt;					
				}

				if(buyType == "Drink"){ 
					TopBar._topBar.DecreaseHearts(cost);
					TopBar._topBar.EnergyDrinks = TopBar._topBar.EnergyDrinks + buyAmt;
				}
			}
		}

		// The popup closes and the game saves whether or not a purchase happened, including for a
		// type other than the three known ones.
		popup.SetActive(false);

		DataManager._dataManager.SaveGame();
	}

	public void Close () { 
		SoundController._SC.CloseTap();
		popup.SetActive(false);
	}
}
