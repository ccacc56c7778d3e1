/*
 * Tests staff energy, levels and unlocks, buying staff and store packages, the rate popup, music,
 * camera input, scene anchoring and the settings panel. Each starts its own hospital and acts
 * through host commands, then checks component fields and label texts. The persistence tests
 * restart on the same save folder. Top() finds the top bar by its scene path on each call rather
 * than through a static. Worked numbers rest on the starting state the tests share: 300 cash, 10
 * hearts, 3 coffees and 1 energy drink.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// Staff energy, levels, the staff collection and details, the store, the rate
/// popup, sound, the view, the layout helpers and the NGUI pieces, played with the host's commands.
/// </summary>
public class StaffStoreTests
{
	const string Collection = "Canvas/StaffCollectionPopup/";
	const string Details = "Canvas/StaffDetails/";
	const string Store = "Canvas/Store/";
	const string Buy = "Canvas/Store/BuyHearts/Popup/";

	/// <summary>
	/// This fetches the component by path on every call, so it always reads the top bar of the
	/// scene now loaded.
	/// </summary>
	static TopBar Top()
	{
		return Play.Get<TopBar>("Canvas/TopBar");
	}

	[Fact]
	public void StaffEnergyDrainsAtWorkUntilTheDepartmentStopsAndAlerts()
	{
		Host host = Play.Hospital();
		Staff nurse = Play.Get<Staff>("Staff/Nurse1");
		Department ward = Play.Get<Department>("Hospital/Ward");
		Ok(host, "wait 1800");
		// Nurse1 drains in 3600 s, so 1800 s at work leave about 50 energy.
		Assert.InRange(nurse.Energy, 49f, 51f);
		Assert.True(ward.StartTimer);

		Ok(host, "wait 1810");
		Assert.Equal(0f, nurse.Energy);
		// At zero energy the Ward stops its timer, raises IsStaffEnergyZero and shows its alert
		// with a warning status.
		Assert.False(ward.StartTimer);
		Assert.True(ward.IsStaffEnergyZero);
		Assert.Equal("Acive- Consider giving a break to your staff!", ward.Status);
		Assert.True(Play.Get<Image>("Hospital/Ward/UI/Alert/Icon").enabled);
	}

	// Staff energy rests on: the drain time is (skills + dedication + empathy) * 300 s.
	[Fact]
	public void DrainTimeGrowsWithSkillsDedicationAndEmpathy()
	{
		Host host = Play.Hospital();
		// Surgeon1 goes into the Ward's second holder so that two drain rates run side by side for
		// the same 1800 s.
		Ok(host, "click Canvas/AssignStaffIcon", "tap Hospital/Ward", "click Hospital/Ward/UI/Staff/Holder2",
			"click Hospital/Ward/UI/AvailableStaff/List/Surgeon1", "click Canvas/AssignStaffIcon", "wait 1800");
		Assert.InRange(Play.Get<Staff>("Staff/Nurse1").Energy, 49f, 51f);   // 4+3+5: 3600 s
		// Surgeon1 loses 1800 / 4500 = 40 %, leaving about 60.
		Assert.InRange(Play.Get<Staff>("Staff/Surgeon1").Energy, 59f, 61f); // 5+5+5: 4500 s
	}

	// Staff energy rests on: the Rest Room refills to full, then stops.
	[Fact]
	public void RestRoomRefillsEnergyToFull()
	{
		Host host = Play.Hospital();
		Staff nurse = Play.Get<Staff>("Staff/Nurse1");
		Ok(host, "wait 1800");
		// Nurse1 is removed from the Ward and placed in the Rest Room while at about 50 energy.
		Ok(host, "click Canvas/AssignStaffIcon", "tap Hospital/Ward", "click Hospital/Ward/UI/Staff/Holder1", "wait 0.5",
			"click Hospital/Ward/UI/Staff/Holder1/Done/Cross", "wait 0.5", "tap Hospital/RestRoom",
			"click Hospital/RestRoom/UI/Staff/Holder1", "click Hospital/RestRoom/UI/AvailableStaff/List/Nurse1");
		Assert.Equal("Rest Room", nurse.CurrDept.DeptName);
		float from = nurse.Energy;
		Ok(host, "wait 900");
		// 900 s of rest add about 25, so a full refill from zero takes 3600 s.
		Assert.InRange(nurse.Energy, from + 24f, from + 26f);
		Ok(host, "wait 1000");
		// About 1900 s at that rate would pass 100; energy stops at 100 and the update flag turns
		// off.
		Assert.Equal(100f, nurse.Energy);
		Assert.False(nurse.isUpdateEnergy);
	}

	[Fact]
	public void XpFillsTheBarAndALevelUnlocksANurseShownInTheNewStaffPopup()
	{
		Host host = Play.Hospital();
		Ok(host, "wait 310", "click Hospital/Emergency/UI/Cash", "wait 3");
		// Five 60 s cycles pay 25 XP, half of level 0's target of 50.
		Assert.Equal(25, Top().CurrentXP);
		Assert.Equal(0.5f, Play.Get<Image>("Canvas/TopBar/LevelBar").fillAmount, 2);

		Ok(host, "wait 360", "click Hospital/Emergency/UI/Cash", "wait 0.5");
		Assert.Equal("Level 1", Text("Canvas/TopBar/Level"));
		// Six more cycles pay 30 XP, and 25 + 30 = 55 crosses the target, carrying 5 into level 1.
		Assert.Equal(5, Top().CurrentXP);
		Assert.Equal(0.05f, Play.Get<Image>("Canvas/TopBar/LevelBar").fillAmount, 2);
		Assert.True(Play.Get<Staff>("Staff/Nurse3").IsActive);
		// The new staff popup appears only after a delay; the next 2.5 s wait shows it.
		Assert.False(Active("Canvas/NewStaff/Popup"));

		Ok(host, "wait 2.5");
		Assert.Equal("Fay Moss", Text("Canvas/NewStaff/Popup/Name"));
		// OK closes the popup and opens the staff details of the same new nurse.
		Ok(host, "click Canvas/NewStaff/Popup/OK");
		Assert.False(Active("Canvas/NewStaff/Popup"));
		Assert.Equal("Fay Moss", Text(Details + "Name"));
	}

	// Levels rest on: level 2 unlocks nobody, level 3 the first locked doctor (the Emergency's doctor gets a coffee on the way).
	[Fact]
	public void StaffUnlockedPerLevel()
	{
		Host host = Play.Hospital();
		// Each collection pays 5 XP per 60 s cycle, so 610 s yield 50 and 1210 s yield 100, taking
		// the level from 0 to 2.
		Ok(host, "wait 610", "click Hospital/Emergency/UI/Cash", "wait 3", "click Canvas/NewStaff/Popup/OK", "click " + Details + "Close",
			"wait 1210", "click Hospital/Emergency/UI/Cash", "wait 4");
		Assert.Equal(2, Top().LevelNo);
		Assert.False(Active("Canvas/NewStaff/Popup"));
		Assert.False(Play.Get<Staff>("Staff/Doctor3").IsActive);
		Assert.False(Play.Get<Staff>("Staff/Nurse4").IsActive);

		Ok(host, "click " + Collection + "Tabs/Doctor", "click " + Collection + "StaffTypes/Doctor/Staff5", "click " + Details + "Coffee",
			"click " + Details + "Close", "wait 1810", "click Hospital/Emergency/UI/Cash", "wait 4");
		Assert.Equal(3, Top().LevelNo);
		Assert.True(Play.Get<Staff>("Staff/Doctor3").IsActive);
		Assert.Equal("Gus Pike", Text("Canvas/NewStaff/Popup/Name"));
	}

	// Levels rest on: the table's last level is the last one; its XP target reached, nothing throws and the cash is paid once.
	[Fact]
	public void TheLastLevelOfTheTableStays()
	{
		Host host = Play.Hospital();
		// The top bar's fields are set directly so that a single collection crosses the target of
		// level 19.
		Top().CurrentXP = 999;
		Top().LevelNo = 19;
		Ok(host, "wait 60", "click Hospital/Emergency/UI/Cash", "wait 1");
		Assert.Equal(19, Top().LevelNo);
		Assert.Equal(0, Play.Get<Department>("Hospital/Emergency").CashDue);
		// Cash is 300 + 50 = 350, paid once even at the end of the level table.
		Assert.Equal(350, Top().Cash);
	}

	[Fact]
	public void StaffButtonSlidesAndTheCollectionSellsALockedStaffMember()
	{
		Host host = Play.Hospital();
		Ok(host, "click Canvas/DoctorIcon/StaffIcon", "wait 1");
		// The staff button slides ShowStaff to x = 115 and AddStaff to x = 225.
		Assert.Equal(115f, Play.Get<Transform>("Canvas/DoctorIcon/ShowStaff").localPosition.x, 1);
		Assert.Equal(225f, Play.Get<Transform>("Canvas/DoctorIcon/AddStaff").localPosition.x, 1);
		Assert.True(Play.Get<Image>("Canvas/DoctorIcon/AddStaff").enabled);

		Ok(host, "click Canvas/DoctorIcon/ShowStaff");
		Assert.True(Active(Collection + "StaffTypes/Nurse"));
		Assert.False(Active(Collection + "StaffTypes/Doctor"));
		Assert.Equal("100/100", Text(Collection + "StaffTypes/Nurse/Staff1/Energy"));
		// A locked card shows its price, 300, in the Energy label and refuses a click on the card
		// itself.
		Assert.Equal("300", Text(Collection + "StaffTypes/Nurse/Staff6/Energy"));
		Assert.Contains("not interactable", host.Run("click " + Collection + "StaffTypes/Nurse/Staff6"));

		Ok(host, "click " + Collection + "StaffTypes/Nurse/Staff6/Get");
		Assert.Equal("Would you like to unlock\nFay Moss?", Text("Canvas/BuyStaff/Message"));
		Ok(host, "click Canvas/BuyStaff/OK");
		Assert.False(Active("Canvas/BuyStaff"));
		// The unlock costs all 300 cash and activates Nurse3; the card then shows full energy
		// without its lock or Get button.
		Assert.Equal(0, Top().Cash);
		Assert.True(Play.Get<Staff>("Staff/Nurse3").IsActive);
		Assert.Equal("100/100", Text(Collection + "StaffTypes/Nurse/Staff6/Energy"));
		Assert.False(Active(Collection + "StaffTypes/Nurse/Staff6/Lock"));
		Assert.False(Active(Collection + "StaffTypes/Nurse/Staff6/Get"));

		Ok(host, "click " + Collection + "Tabs/Doctor");
		Assert.True(Active(Collection + "StaffTypes/Doctor"));
		Assert.False(Active(Collection + "StaffTypes/Nurse"));
		// The tab already shown is not interactable.
		Assert.Contains("not interactable", host.Run("click " + Collection + "Tabs/Doctor"));
		Ok(host, "click " + Collection + "Cancel", "click Canvas/DoctorIcon/StaffIcon", "wait 1");
		Assert.False(Active("Canvas/StaffCollectionPopup"));
		Assert.Equal(0f, Play.Get<Transform>("Canvas/DoctorIcon/ShowStaff").localPosition.x, 1);
		Assert.False(Play.Get<Image>("Canvas/DoctorIcon/ShowStaff").enabled);
	}

	// The staff collection rests on: a staff member dearer than the cash held is not sold.
	[Fact]
	public void StaffPurchaseRefusedForLackOfCash()
	{
		Host host = Play.Hospital();
		Ok(host, "click Canvas/DoctorIcon/StaffIcon", "click Canvas/DoctorIcon/ShowStaff", "click " + Collection + "Tabs/Surgeon",
			"click " + Collection + "StaffTypes/Surgeon/Staff8/Get");
		Assert.Equal("Sorry you dont have enough cash to unlock\nHana Rudd!", Text("Canvas/BuyStaff/Message"));
		// The surgeon costs 375, more than the 300 held. OK then leaves the popup open and changes
		// nothing.
		Assert.Equal("375", Text("Canvas/BuyStaff/Cost"));
		Ok(host, "click Canvas/BuyStaff/OK");
		Assert.True(Active("Canvas/BuyStaff"));
		Assert.False(Play.Get<Staff>("Staff/Surgeon2").IsActive);
		Assert.Equal(300, Top().Cash);
	}

	[Fact]
	public void StaffDetailsShowTheStaffAndACoffeeAddsFifty()
	{
		Host host = Play.Hospital();
		Ok(host, "click Canvas/DoctorIcon/StaffIcon", "click Canvas/DoctorIcon/ShowStaff", "click " + Collection + "StaffTypes/Nurse/Staff4");
		Assert.Equal("Dora Lane", Text(Details + "Name"));
		Assert.Equal("Nurse", Text(Details + "Designation"));
		Assert.Equal("Not Assigned", Text(Details + "Department"));
		Assert.Equal("3/5", Text(Details + "Skills"));
		// Card Staff4 holds Nurse2, so card numbers do not follow staff names.
		Assert.Equal("Nurse2_details", Play.Get<Image>(Details + "Picture").sprite.name);
		Ok(host, "click " + Details + "Close", "wait 2160", "click " + Collection + "StaffTypes/Nurse/Staff1");
		Assert.Equal("Ward", Text(Details + "Department"));
		// Nurse1 works in the Ward and drains in 3600 s, so 2160 s take 60 % and leave 40.
		Assert.Equal("40/100", Text(Details + "Energy"));
		Assert.Equal("3", Text(Details + "Coffee/Count"));

		Ok(host, "click " + Details + "Coffee", "wait 4");
		// A coffee adds 50, 40 to 90, and takes the count from 3 to 2.
		Assert.Equal("90/100", Text(Details + "Energy"));
		Assert.InRange(Play.Get<Image>(Details + "EnergyBar").fillAmount, 0.89f, 0.92f);
		Assert.Equal("2", Text(Details + "Coffee/Count"));
		Assert.Equal(2, Top().Coffees);

		Ok(host, "click " + Details + "Drink", "wait 2");
		Assert.Equal("100/100", Text(Details + "Energy"));
		// The drink fills the rest to 100 and uses the only energy drink, so the button greys out.
		Assert.Equal(0, Top().EnergyDrinks);
		Assert.Contains("not interactable", host.Run("click " + Details + "Drink"));
	}

	// The staff details rest on: a coffee stops at 100 energy, and the button goes off with the last coffee.
	[Fact]
	public void CoffeeIsCappedAtHundred()
	{
		Host host = Play.Hospital();
		Ok(host, "wait 720", "click Canvas/DoctorIcon/StaffIcon", "click Canvas/DoctorIcon/ShowStaff",
			"click " + Collection + "StaffTypes/Nurse/Staff1", "click " + Details + "Coffee", "click " + Details + "Coffee",
			"click " + Details + "Coffee", "wait 2");
		// At 720 s energy is 80. Three coffees use all three held, and energy stops at 100.
		Assert.Equal(100f, Play.Get<Staff>("Staff/Nurse1").Energy);
		Assert.Equal("100/100", Text(Details + "Energy"));
		// With no coffee left the button is not interactable.
		Assert.Contains("not interactable", host.Run("click " + Details + "Coffee"));
	}

	[Fact]
	public void StoreSellsCashAndCoffeeForHeartsAndAVideoGivesHearts()
	{
		Host host = Play.Hospital();
		Ok(host, "click Canvas/StoreIcon", "click " + Store + "SubStores/Cash/Package2");
		Assert.Equal("Buy Cash!", Text(Buy + "Heading"));
		Assert.Equal("400", Text(Buy + "Amount"));
		Assert.Equal("3", Text(Buy + "Cost"));
		Ok(host, "click " + Buy + "CanBuy/OK", "wait 1");
		Assert.Equal("7", Text("Canvas/TopBar/Hearts"));
		// Package2 gives 400 cash for 3 hearts: hearts 10 to 7, cash 300 to 700.
		Assert.Equal("700", Text("Canvas/TopBar/Cash"));

		Ok(host, "click " + Store + "Tabs/Consumables", "click " + Store + "SubStores/Consumables/Package1");
		Assert.Equal("Buy Coffee!", Text(Buy + "Heading"));
		Assert.True(Active(Buy + "NoteCoffee"));
		Ok(host, "click " + Buy + "CanBuy/OK");
		Assert.Equal(5, Top().Coffees);
		// Package1 of consumables costs 4 hearts, 7 to 3, and adds 2 coffees, 3 to 5.
		Assert.Equal(3, Top().Hearts);

		// A video right after a cash purchase: the cash label counts the cash, not the hearts.
		Ok(host, "click " + Store + "Tabs/Cash", "click " + Store + "SubStores/Cash/Package1", "click " + Buy + "CanBuy/OK",
			"click " + Store + "Video", "wait 0.1");
		// 0.1 s after the video the cash label is still counting from 700 toward the new total.
		Assert.InRange(int.Parse(Text("Canvas/TopBar/Cash")), 700, 799);
		Ok(host, "wait 1");
		// 3 hearts, less Package1's price, plus the video's 2 make 4, so that package costs one
		// heart.
		Assert.Equal("4", Text("Canvas/TopBar/Hearts"));
		Ok(host, "click " + Store + "Cancel");
		Assert.False(Active("Canvas/Store"));
	}

	// The store rests on: a package dearer than the hearts held is refused.
	[Fact]
	public void StorePurchaseRefusedForLackOfHearts()
	{
		Host host = Play.Hospital();
		Ok(host, "click Canvas/StoreIcon", "click " + Store + "Tabs/Consumables", "click " + Store + "SubStores/Consumables/Package5");
		Assert.Equal("Buy Energy Capsules!", Text(Buy + "Heading"));
		Assert.Equal("Sorry, you don't have enough hearts", Text(Buy + "CannotBuy/Message"));
		// The CanBuy OK button is inactive when hearts are short. Closing leaves the drink count
		// at 1 and hearts at 10.
		Assert.Contains("inactive", host.Run("click " + Buy + "CanBuy/OK"));
		Ok(host, "click " + Buy + "Close");
		Assert.Equal(1, Top().EnergyDrinks);
		Assert.Equal(10, Top().Hearts);
	}

	[Fact]
	public void RatePopupSlidesInAndLaterBringsItBack()
	{
		Host host = Play.Hospital();
		Transform popup = Play.Get<Transform>("Canvas/RatePopup");
		Ok(host, "wait 100");
		// The popup waits above the screen at y = 1000 and has come down to 0 by 130 s.
		Assert.Equal(1000f, popup.localPosition.y);
		Ok(host, "wait 30");
		Assert.Equal(0f, popup.localPosition.y, 1);
		Ok(host, "click Canvas/RatePopup/Later", "wait 1");
		// Later moves it away to -1000; it returns within the next 125 s.
		Assert.Equal(-1000f, popup.localPosition.y, 1);
		Ok(host, "wait 125");
		Assert.Equal(0f, popup.localPosition.y, 1);
	}

	// The rate popup rests on: once rated, the popup never comes back, not even after a restart.
	[Fact]
	public void RatedGameNeverShowsThePopupAgain()
	{
		string folder = Play.NewFolder();
		Host host = Play.Hospital(folder);
		Ok(host, "wait 125", "click Canvas/RatePopup/RateNow", "wait 1");
		// RateNow moves it away at once, as Later does.
		Assert.Equal(-1000f, Play.Get<Transform>("Canvas/RatePopup").localPosition.y, 1);
		host = Play.Hospital(folder);
		Ok(host, "wait 250");
		// After the restart the popup stays at its starting y of 1000 through 250 s.
		Assert.Equal(1000f, Play.Get<Transform>("Canvas/RatePopup").localPosition.y);
	}

	[Fact]
	public void MusicButtonTurnsMusicOffAndOnAndTheSettingIsKept()
	{
		string folder = Play.NewFolder();
		Host host = Play.Hospital(folder);
		Assert.Contains("playing", host.Show("SoundController/MainMenuBG"));
		Assert.Contains("image MusicOn", host.Show("Canvas/Music"));
		Ok(host, "click Canvas/Music");
		Assert.Contains("image MusicOff", host.Show("Canvas/Music"));
		Assert.Contains("silent", host.Show("SoundController/MainMenuBG"));
		// Turning music off leaves the button tap effect playing.
		Assert.Contains("playing", host.Show("SoundController/buttonTap_1"));

		host = Play.Hospital(folder);
		Assert.Contains("image MusicOff", host.Show("Canvas/Music"));
		// The music setting reloads from the save folder on restart.
		Assert.Contains("silent", host.Show("SoundController/MainMenuBG"));
		Ok(host, "click Canvas/Music");
		Assert.Contains("image MusicOn", host.Show("Canvas/Music"));
		Assert.Contains("playing", host.Show("SoundController/MainMenuBG"));
		// With music on, MainMenuBG plays and bgMusic stays silent.
		Assert.Contains("silent", host.Show("SoundController/bgMusic"));
	}

	[Fact]
	public void PanNotTakenAsATapDragPansWithinBoundsAndPinchZooms()
	{
		Host host = Play.Hospital();
		Transform cam = Play.Get<Transform>("MainCamera");
		Ok(host, "pinch 200");
		// Pinching by 200 moves the camera to z = 10, and pinching by -200 brings it back to 0.
		Assert.Equal(new Vector3(0f, 0f, 10f), cam.position);
		Ok(host, "pinch -200");
		Assert.Equal(0f, cam.position.z, 1);

		Ok(host, "drag Hospital/Emergency 1,2.5");
		// A drag that starts on the Emergency pans the camera (x to -1) and does not open the
		// panel.
		Assert.Equal(-1f, cam.position.x, 1);
		Assert.False(Active("Hospital/Emergency/UI/General"));
		Ok(host, "tap Hospital/Emergency");
		Assert.True(Active("Hospital/Emergency/UI/General"));

		Ok(host, "drag 0,0 2,0.5");
		// The camera moves against the drag: a move of (2, 0.5) takes it from x -1 to -3 and to y
		// -0.5.
		Assert.Equal(-3f, cam.position.x, 1);
		Assert.Equal(-0.5f, cam.position.y, 2);
		Ok(host, "drag 0,0 30,0");
		// A drag of 30 stops at x = -13.5, the pan limit, rather than going on to -33.
		Assert.Equal(-13.5f, cam.position.x, 1);
	}

	[Fact]
	public void HelicopterFliesAcrossEveryTwentyFiveSeconds()
	{
		Host host = Play.Hospital();
		Transform heli = Play.Get<Transform>("Helicopter");
		Ok(host, "wait 2");
		float x = heli.localPosition.x;
		Ok(host, "wait 5");
		// The helicopter moves 50 units in 5 s and is back at the same x after 25 s in all.
		Assert.Equal(x - 50f, heli.localPosition.x, 1);
		Ok(host, "wait 20");
		Assert.Equal(x, heli.localPosition.x, 1);
	}

	[Fact]
	public void AnchorsAndBackgroundFollowTheScreenAgainOnR()
	{
		Host host = Play.Hospital();
		Transform clouds = Play.Get<Transform>("Clouds"), bushes = Play.Get<Transform>("Bushes");
		Transform bg = Play.Get<Transform>("Background");
		Assert.Equal(0f, clouds.position.x, 2);
		Assert.Equal(5f, clouds.position.y, 2);
		// The clouds hold the top centre (0, 5) and the bushes the bottom-left corner (-8.89, -5)
		// of a view 17.78 wide and 10 high.
		Assert.Equal(-8.89f, bushes.position.x, 2);
		Assert.Equal(-5f, bushes.position.y, 2);
		// The background is scaled to the view's width: 17.78 / 20.
		Assert.Equal(17.78f / 20f, bg.localScale.x, 2);

		Ok(host, "drag 0,0 2,0");
		// Panning does not move the anchored clouds until the layout is redone.
		Assert.Equal(0f, clouds.position.x, 2);
		int w = Screen.width, h = Screen.height;
		try
		{
			// A portrait screen gives a view of 10 × 1080 / 1920 = 5.625 wide. Key R re-anchors to
			// the camera, now at x -2.
			Screen.width = 1080;
			Screen.height = 1920;
			Ok(host, "key R");
			Assert.Equal(-2f, clouds.position.x, 1);
			Assert.Equal(5.625f / 20f, bg.localScale.x, 2);
		}
		finally
		{
			// Screen is shared by every test, so the size is restored even when an assert fails.
			Screen.width = w;
			Screen.height = h;
		}
	}

	[Fact]
	public void SettingsPanelOpensClosesAndPicksTheLanguage()
	{
		Host host = Play.Hospital();
		Assert.False(Active("Canvas/SettingsPanel"));
		Ok(host, "click Canvas/Settings");
		Assert.True(Active("Canvas/SettingsPanel"));
		// The language list shows exactly OperateNowScene.Languages, in the same order.
		Assert.Equal(OperateNowScene.Languages, Play.Get<UIPopupList>("Canvas/SettingsPanel/Language").items.ToArray());
		Ok(host, "choose Canvas/SettingsPanel/Language French");
		Assert.Equal("French", Localization.language);
		Ok(host, "choose Canvas/SettingsPanel/Language English", "click Canvas/SettingsPanel/Close");
		Assert.False(Active("Canvas/SettingsPanel"));
		Assert.Equal("English", Localization.language);
	}
}
