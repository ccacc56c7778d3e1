using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rest of "operateNow": the staff button, collection, details, buy and new-staff popups, the
/// store and its buy popup, the rate popup, the music button and settings, and the view's pieces
/// (camera pan and zoom, helicopter, anchored objects, the screen-wide background).
/// </summary>
public static partial class OperateNowScene
{
	public static readonly string[] Languages = { "English", "French", "Spanish" };

	static partial void BuildExtras(GameObject canvas, SelectionManager selection, DataTypes data, GameObject doctorIcon, Camera camera)
	{
		GameObject collection = BuildStaffCollection(canvas, data);
		selection.StaffCollectionPopup = collection;
		selection.StaffDetailsPopup = BuildStaffDetails(canvas, collection);
		selection.buyStaffPopup = BuildBuyStaff(canvas);
		selection._newStaffScript = BuildNewStaff(canvas);
		selection.StorePopup = BuildStore(canvas);
		BuildStaffButton(doctorIcon);
		BuildRatePopup(canvas);
		BuildSettings(canvas);
		BuildView(camera);
	}

	static void BuildStaffButton(GameObject doctorIcon)
	{
		StaffCollection sc = Kit.Add<StaffCollection>(doctorIcon);
		sc.showStaff = Kit.Button("ShowStaff", doctorIcon, sc, "GoToStaffCollection").GetComponent<Image>();
		sc.addStaff = Kit.Button("AddStaff", doctorIcon, sc, "GoToStaffCollection").GetComponent<Image>();
		sc.showStaff.enabled = sc.addStaff.enabled = false;
		sc.staffIcon = Kit.Button("StaffIcon", doctorIcon, sc, "StaffIconClick").GetComponent<Image>();
	}

	/// <summary>
	/// A tab per designation (in the staff's order) and a group of cards under StaffTypes at the same
	/// index; a card costs 25 cash per point of skills, dedication and empathy.
	/// </summary>
	static GameObject BuildStaffCollection(GameObject canvas, DataTypes data)
	{
		GameObject popup = Kit.Obj("StaffCollectionPopup", canvas);
		StaffCollectionPopup scp = Kit.Add<StaffCollectionPopup>(popup);
		GameObject tabs = Kit.Obj("Tabs", popup, 0f, 300f);
		scp.staffTypes = Kit.Obj("StaffTypes", popup);
		Kit.Button("Cancel", popup, scp, "Cancel", null, 400f, 300f);

		List<string> types = new List<string>();
		foreach (Staff s in data.staff)
		{
			int t = types.IndexOf(s.Designation);
			if (t < 0)
			{
				t = types.Count;
				types.Add(s.Designation);
				GameObject tab = Kit.Image(s.Designation, tabs, -200f + 200f * t).gameObject;
				Kit.Image("Selected", tab).gameObject.SetActive(t == 0);
				Button tb = Kit.Add<Button>(tab);
				tb.onClick.AddPersistentListener(scp, "ClickTab", tab);
				tb.interactable = t != 0;
				Kit.Obj(s.Designation, scp.staffTypes).SetActive(t == 0);
				if (t == 0)
				{
					scp.prevTab = tab;
					scp.prevStaffType = scp.staffTypes.transform.GetChild(0).gameObject;
				}
			}
			GameObject group = scp.staffTypes.transform.GetChild(t).gameObject;
			GameObject card = Kit.Image("Staff" + s.StaffID, group, -300f + 150f * group.transform.childCount).gameObject;
			Staff_StaffCollection ssc = Kit.Add<Staff_StaffCollection>(card);
			ssc.staff_id = s.StaffID;
			ssc.buyCost = 25 * (s.skills + s.dedication + s.empathy);
			Kit.Add<Button>(card).onClick.AddPersistentListener(ssc, "ClickStaff");
			Kit.Image("Lock", card);
			Kit.Text("Energy", card, "", 0f, -60f);
			Kit.Button("Get", card, ssc, "GetStaff", null, 0f, -100f);
			Kit.Image("Picture", card).sprite = s.staffPicture_collection;
			Kit.Text("Name", card, s.StaffName, 0f, 60f);
		}
		popup.SetActive(false);
		return popup;
	}

	static GameObject BuildStaffDetails(GameObject canvas, GameObject collection)
	{
		GameObject popup = Kit.Obj("StaffDetails", canvas);
		StaffDetails sd = Kit.Add<StaffDetails>(popup);
		sd.staffPicture = Kit.Image("Picture", popup, -300f, 100f);
		sd.name_text = Kit.Text("Name", popup, "", 0f, 200f);
		sd.energy_text = Kit.Text("Energy", popup, "", 0f, 150f);
		sd.energyBar = Kit.Image("EnergyBar", popup, 0f, 120f);
		sd.designation_text = Kit.Text("Designation", popup, "", 0f, 80f);
		sd.currentDept_text = Kit.Text("Department", popup, "", 0f, 40f);
		sd.skills_text = Kit.Text("Skills", popup, "", 0f, 0f);
		sd.dedication_text = Kit.Text("Dedication", popup, "", 0f, -40f);
		sd.empathy_text = Kit.Text("Empathy", popup, "", 0f, -80f);
		sd.coffeeGetButton = Kit.Button("Coffee", popup, sd, "GetCoffeeEnergy", null, -100f, -160f);
		sd.coffeeCount_txt = Kit.Text("Count", sd.coffeeGetButton.gameObject);
		sd.drinkGetButton = Kit.Button("Drink", popup, sd, "GetDrinkEnergy", null, 100f, -160f);
		sd.drinkCount_txt = Kit.Text("Count", sd.drinkGetButton.gameObject);
		Kit.Button("Close", popup, sd, "Close", null, 400f, 250f);
		sd.staffCollection = collection;
		popup.SetActive(false);
		return popup;
	}

	static GameObject BuildBuyStaff(GameObject canvas)
	{
		GameObject popup = Kit.Obj("BuyStaff", canvas);
		BuyStaffPopup bs = Kit.Add<BuyStaffPopup>(popup);
		bs.mainText = Kit.Text("Message", popup, "", 0f, 80f);
		bs.costText = Kit.Text("Cost", popup);
		Kit.Button("OK", popup, bs, "OK", null, -100f, -100f);
		Kit.Button("Close", popup, bs, "Close", null, 100f, -100f);
		popup.SetActive(false);
		return popup;
	}

	static NewStaffPopup BuildNewStaff(GameObject canvas)
	{
		GameObject go = Kit.Obj("NewStaff", canvas);
		NewStaffPopup ns = Kit.Add<NewStaffPopup>(go);
		ns.popup = Kit.Obj("Popup", go);
		Kit.Set(ns, "name", Kit.Text("Name", ns.popup, "", 0f, 100f));
		ns.designation = Kit.Text("Designation", ns.popup, "", 0f, 60f);
		ns.picture = Kit.Image("Picture", ns.popup);
		Kit.Button("OK", ns.popup, ns, "OK", null, 0f, -100f);
		ns.popup.SetActive(false);
		return ns;
	}

	/// <summary>Tabs Cash and Consumables over the sub-stores of the same index; the video gives hearts.</summary>
	static GameObject BuildStore(GameObject canvas)
	{
		GameObject popup = Kit.Obj("Store", canvas);
		Store store = Kit.Add<Store>(popup);
		GameObject tabs = Kit.Obj("Tabs", popup, 0f, 300f);
		store.SubStores = Kit.Obj("SubStores", popup);
		string[] names = { "Cash", "Consumables" };
		int[] packages = { 5, 6 };
		for (int t = 0; t < names.Length; t++)
		{
			GameObject tab = Kit.Image(names[t], tabs, -100f + 200f * t).gameObject;
			Kit.Image("Selected", tab).gameObject.SetActive(t == 0);
			Button tb = Kit.Add<Button>(tab);
			tb.onClick.AddPersistentListener(store, "ClickTab", tab);
			tb.interactable = t != 0;
			GameObject sub = Kit.Obj(names[t], store.SubStores);
			for (int p = 1; p <= packages[t]; p++)
				Kit.Button("Package" + p, sub, store, t == 0 ? "GetCash" : "GetConsumables", p, -375f + 150f * p);
			sub.SetActive(t == 0);
		}
		store.prevTab = tabs.transform.GetChild(0).gameObject;
		store.prevStoreType = store.SubStores.transform.GetChild(0).gameObject;
		Kit.Button("Video", popup, store, "PlayRewardedVideo", null, 0f, -250f);
		Kit.Button("Cancel", popup, store, "Cancel", null, 400f, 300f);
		store._buyHeartsPopup = BuildBuyHearts(popup);
		popup.SetActive(false);
		return popup;
	}

	static BuyHeartsPopup BuildBuyHearts(GameObject store)
	{
		GameObject go = Kit.Obj("BuyHearts", store);
		BuyHeartsPopup bh = Kit.Add<BuyHeartsPopup>(go);
		GameObject p = bh.popup = Kit.Obj("Popup", go);
		bh.headingText = Kit.Text("Heading", p, "", 0f, 150f);
		bh.BuyIcon = Kit.Image("BuyIcon", p, -100f, 50f);
		bh.buyAmt_txt = Kit.Text("Amount", p, "", -100f, 0f);
		bh.CostIcon = Kit.Image("CostIcon", p, 100f, 50f);
		bh.cost_txt = Kit.Text("Cost", p, "", 100f, 0f);
		bh.noteCoffee = Kit.Text("NoteCoffee", p, "A coffee gives a staff member 50 energy.", 0f, -50f).gameObject;
		bh.noteCapsule = Kit.Text("NoteCapsule", p, "An energy capsule fills a staff member's energy.", 0f, -50f).gameObject;
		bh.canBuy = Kit.Obj("CanBuy", p, 0f, -120f);
		Kit.Button("OK", bh.canBuy, bh, "Okay");
		bh.cannotBuy = Kit.Obj("CannotBuy", p, 0f, -120f);
		bh.cannoyBuyText = Kit.Text("Message", bh.cannotBuy);
		Kit.Button("Close", p, bh, "Close", null, 200f, 150f);
		bh.cashIcon = Kit.Placeholder("CashIcon");
		bh.coffeeIcon = Kit.Placeholder("CoffeeIcon");
		bh.drinkIcon = Kit.Placeholder("DrinkIcon");
		bh.heartIcon = Kit.Placeholder("HeartIcon");
		p.SetActive(false);
		return bh;
	}

	/// <summary>Waits above the screen; slides in after totalTime seconds.</summary>
	static void BuildRatePopup(GameObject canvas)
	{
		GameObject go = Kit.Image("RatePopup", canvas, 0f, 1000f).gameObject;
		RatePopup rp = Kit.Add<RatePopup>(go);
		rp.totalTime = 120;
		Kit.Button("RateNow", go, rp, "RateNow", null, -100f, -100f);
		Kit.Button("Later", go, rp, "RateLater", null, 100f, -100f);
	}

	/// <summary>The music button, and a settings panel with the language list opened and closed by UIButtonActivate.</summary>
	static void BuildSettings(GameObject canvas)
	{
		MusicButton(canvas);

		GameObject panel = Kit.Obj("SettingsPanel", canvas);
		Kit.Add<UIButtonActivate>(Kit.Image("Settings", canvas, 850f, 350f).gameObject).target = panel;
		Localization.knownLanguages = Languages;
		if (System.Array.IndexOf(Languages, Localization.language) < 0)
			Localization.language = Languages[0];
		GameObject list = Kit.Image("Language", panel).gameObject;
		Kit.Add<UIPopupList>(list);
		Kit.Add<LanguageSelection>(list);
		UIButtonActivate close = Kit.Add<UIButtonActivate>(Kit.Image("Close", panel, 200f, 100f).gameObject);
		close.target = panel;
		close.state = false;
		panel.SetActive(false);
	}

	/// <summary>Pan and zoom on the camera, the helicopter, two anchored objects and the screen-wide background.</summary>
	static void BuildView(Camera camera)
	{
		TouchInputTest touch = Kit.Add<TouchInputTest>(camera.gameObject);
		touch.cameraGO = camera.gameObject;
		touch.divideFactor = 20f;
		touch.slideSensitivity = 1f;

		Kit.Add<SelectionHelicopter>(Kit.Sprite("Helicopter", null, 50f, 10f).gameObject);

		Kit.Add<MySetAnchor>(Kit.Sprite("Clouds", null).gameObject)._MyAnchorPoint = MySetAnchor.MyAnchorPoint.CenterTop;
		Kit.Add<MySetAnchor>(Kit.Sprite("Bushes", null).gameObject)._MyAnchorPoint = MySetAnchor.MyAnchorPoint.LeftBottom;

		SpriteRenderer bg = Kit.Sprite("Background", null, 0f, 0f);
		bg.transform.localPosition = new Vector3(0f, 0f, 10f);
		bg.sprite = Kit.Placeholder("Background", 20f, 12f);
		Kit.Add<ScaleWidthToScreenWidth>(bg.gameObject);
	}

	/// <summary>The music button (Canvas/Music), in the hospital and in each surgery.</summary>
	public static void MusicButton(GameObject canvas)
	{
		Button music = Kit.Button("Music", canvas, null, null, null, 850f, 450f);
		SoundSettings ss = Kit.Add<SoundSettings>(music.gameObject);
		ss.musicOnSprite = Kit.Placeholder("MusicOn");
		ss.musicOffSprite = Kit.Placeholder("MusicOff");
		music.onClick.AddPersistentListener(ss, "MusicBtnClick");
	}
}
