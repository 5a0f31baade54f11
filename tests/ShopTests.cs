/*
 * Builds shop and menu screens by hand from components and checks look-and-feel cycling, buying
 * with coins or wheels, wheel packs, the first-run name popup and power-up tabs. Items and Look
 * assemble the lists that ChangeTexture, the buy buttons and SetButtonPrice read. Slot reads the
 * texture a renderer shows in a material slot. Choices are checked on the objects and again after
 * rebuilding, or after Fresh with keepSaved, so that saved values are read back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ShopTests
{
	/// <summary>A shop list (TextureItems) of three items with ids 1 to 3, as the look-and-feel screen holds one per part.</summary>
	static PaperBoyTexture[] Items (int itemID)
	{
		// The list's itemID is set before its items are made. Item ids start at 1, while array
		// positions start at 0.
		TextureItems list = Make<TextureItems> ("Part" + itemID);
		list.itemID = itemID;
		PaperBoyTexture[] items = Enumerable.Range (0, 3).Select (i => {
			PaperBoyTexture t = Make<PaperBoyTexture> ("Item" + itemID + i, list.transform);
			t.id = i + 1;
			t.m = new Texture2D { name = "t" + itemID + i };
			t.lockIcon = new GameObject ("Lock");
			t.selectedIcon = new GameObject ("Selected");
			return t;
		}).ToArray ();
		list.itemsArray = items.Select (t => t.gameObject).ToArray ();
		return items;
	}

	static Texture Slot (GameObject part, int slot) { return part.GetComponent<Renderer> ().materials [slot].mainTexture; }

	static ChangeTexture Look ()
	{
		ChangeTexture look = null;
		Host.Build (() => {
			look = Make<ChangeTexture> ("LookNFeel");
			look.helmetsObjects = Items (1);
			look.jeansObjects = Items (2);
			look.shirtsObjects = Items (3);
			look.bikesObjects = Items (4);
			look.shoesObjects = Items (5);
			look.tireObjects = Items (6);
			look.paperBoyBody = Make<SkinnedMeshRenderer> ("Body").gameObject;
			// The body gets six material slots and each bike part two, which covers every slot
			// index the tests read (up to 5 and 1).
			look.paperBoyBody.GetComponent<Renderer> ().sharedMaterials = Enumerable.Range (0, 6).Select (i => new Material ()).ToArray ();
			look.bikeBody = Make<MeshRenderer> ("Bike").gameObject;
			look.bikeHandler = Make<SkinnedMeshRenderer> ("Handler").gameObject;
			look.frontTire = Make<SkinnedMeshRenderer> ("Front").gameObject;
			look.backTire = Make<SkinnedMeshRenderer> ("Back").gameObject;
			foreach (GameObject g in new[] { look.bikeBody, look.bikeHandler, look.frontTire, look.backTire })
				g.GetComponent<Renderer> ().sharedMaterials = new[] { new Material (), new Material () };
		});
		// One frame is stepped before the caller reads the slots; on a fresh save the helmet slot
		// then shows item 0.
		Host.Step (Play.Frame);
		return look;
	}

	/// <summary>
	/// Change takes the part's itemID, negative for the previous item. The helmet goes +1 from 0 to
	/// 1, then -1 twice to 0 and wraps to 2. Each part writes its own slot: helmets 5, jeans 3,
	/// shirts 2 and shoes 4 on the body, bikes slot 1 of the handler, and tires slot 1 of a tire.
	/// </summary>
	[Fact]
	public void LookAndFeelPartsCycleWithWrapOntoTheirSlotsAndTheChoiceIsKept ()
	{
		Play.Fresh ();
		ChangeTexture look = Look ();
		Assert.Same (look.helmetsObjects [0].m, Slot (look.paperBoyBody, 5));
		look.Change (1);
		Assert.Same (look.helmetsObjects [1].m, Slot (look.paperBoyBody, 5));
		look.Change (-1);
		look.Change (-1);
		Assert.Same (look.helmetsObjects [2].m, Slot (look.paperBoyBody, 5));
		look.Change (2);
		Assert.Same (look.jeansObjects [1].m, Slot (look.paperBoyBody, 3));
		look.Change (-3);
		Assert.Same (look.shirtsObjects [2].m, Slot (look.paperBoyBody, 2));
		look.Change (5);
		Assert.Same (look.shoesObjects [1].m, Slot (look.paperBoyBody, 4));
		look.Change (4);
		Assert.Same (look.bikesObjects [1].m, Slot (look.bikeHandler, 1));
		look.Change (6);
		Assert.Same (look.tireObjects [1].m, Slot (look.backTire, 1));
		// A second screen, built after the first is hidden, shows the kept choices, including the
		// tire on the front tire. ChangeSkin then applies helmet 1 directly.
		look.gameObject.SetActive (false);
		ChangeTexture again = Look ();
		Assert.Same (again.helmetsObjects [2].m, Slot (again.paperBoyBody, 5));
		Assert.Same (again.shirtsObjects [2].m, Slot (again.paperBoyBody, 2));
		Assert.Same (again.tireObjects [1].m, Slot (again.frontTire, 1));
		ChangeSkin skin = again.helmetsObjects [1].gameObject.AddComponent<ChangeSkin> ();
		skin.skinsObject = again;
		skin.SetNewSkin ();
		Assert.Same (again.helmetsObjects [1].m, Slot (again.paperBoyBody, 5));
	}

	/// <summary>
	/// Item 0 starts unlocked and selected, item 1 costs 50 coins, and item 2 costs 5 wheels. For
	/// each locked item, the buy button shows its price and the wheel icon only for wheels. Using a
	/// locked item does nothing, 30 coins or 4 wheels brings up the popup, and 80 coins or 5 wheels
	/// unlocks it.
	/// </summary>
	[Fact]
	public void ShopItemsAreBoughtWithCoinsOrWheelsAndUsedOnceUnlocked ()
	{
		Play.Fresh ();
		PaperBoyTexture[] items = null;
		ButtonBuy buy = null;
		ButtonUseItem use = null;
		Host.Build (() => {
			items = Items (1);
			items [0].isUnlocked = items [0].isSelected = true;
			items [1].price = 50;
			items [2].priceInWheels = 5;
			items [2].isBuyableWithWheels = true;
			buy = Make<ButtonBuy> ("Buy");
			buy.t = Make<Text> ("Price", buy.transform);
			buy.imgCoin = Make<Image> ("Coin", buy.transform);
			buy.imgWheel = Make<Image> ("Wheel", buy.transform);
			buy.currentNumberOfCoins = Make<Text> ("Coins");
			buy.currentNumberOfWheels = Make<Text> ("Wheels");
			buy.notEnoughMoneyPopup = new GameObject ("NotEnough");
			buy.notEnoughMoneyPopup.SetActive (false);
			use = Make<ButtonUseItem> ("Use");
			buy.btnUseItem = use.gameObject;
			foreach (PaperBoyTexture t in items) {
				ChangeBackgroundForButton b = t.gameObject.AddComponent<ChangeBackgroundForButton> ();
				t.gameObject.AddComponent<Image> ();
				b.blueSprite = new Sprite { name = "blue" };
				b.yellowSprite = new Sprite { name = "yellow" };
				b.buttons = items.Where (o => o != t).Select (o => o.gameObject).ToArray ();
				SetButtonPrice p = t.gameObject.AddComponent<SetButtonPrice> ();
				p.buttonBuy = buy;
				p.buttonUseItem = use;
			}
		});
		Assert.True (use.gameObject.activeSelf);
		Assert.False (buy.gameObject.activeSelf);
		Assert.Equal ("blue", items [0].GetComponent<Image> ().sprite.name);
		foreach (int i in new[] { 1, 2 }) {
			items [i].GetComponent<ChangeBackgroundForButton> ().ChangeTexture ();
			items [i].GetComponent<SetButtonPrice> ().SetGameObject ();
			Host.Step (Play.Frame);
			Assert.True (buy.gameObject.activeSelf);
			Assert.Equal (i == 1 ? "BUY FOR 50" : "BUY FOR 5", buy.t.text);
			Assert.Equal (i == 2, buy.imgWheel.gameObject.activeSelf);
			use.UseItem ();
			Assert.False (items [i].isSelected);
			Constants.numberOfCoins = 30;
			Constants.numberOfWheels = 4;
			buy.BuyItem ();
			Assert.True (buy.notEnoughMoneyPopup.activeSelf);
			Assert.False (items [i].isUnlocked);
			buy.notEnoughMoneyPopup.SetActive (false);
			Constants.numberOfCoins = 80;
			Constants.numberOfWheels = 5;
			buy.BuyItem ();
			Assert.True (items [i].isUnlocked);
			Assert.False (items [i].lockIcon.activeSelf);
			Assert.True (use.gameObject.activeSelf);
			Assert.False (buy.gameObject.activeSelf);
		}
		// The coin purchase leaves 80 − 50 = 30 coins and the wheel purchase leaves 5 − 5 = 0
		// wheels, as the getters and the coin label show.
		Assert.Equal (30, Constants.GetNumberOfCoins ());
		Assert.Equal (0, Constants.GetNumberOfWheels ());
		Assert.Equal ("30", buy.currentNumberOfCoins.text);
		use.UseItem ();
		Assert.Equal (new[] { false, false, true }, items.Select (t => t.isSelected));
		// These flags are read straight from SecurePlayerPrefs, so they show what outlasts the
		// objects.
		Assert.Equal (1, SecurePlayerPrefs.GetInt ("isSelected12"));
		Assert.Equal (0, SecurePlayerPrefs.GetInt ("isSelected10"));
		Assert.Equal (1, SecurePlayerPrefs.GetInt ("isUnlocked11"));
		use.SetGameObject (items [1].gameObject);
		use.UseItem ();
		// Fresh with keepSaved rebuilds the list from saved values, and item 1, used last, must be
		// the one selected.
		Fresh (keepSaved: true);
		Host.Build (() => items = Items (1));
		Assert.Equal (new[] { false, true, false }, items.Select (t => t.isSelected));
	}

	[Fact]
	public void WheelPacksAddNothingUnpaidAndTenSeventyOrTwoHundredOnceCompleted ()
	{
		Play.Fresh ();
		BuyItem shop = null;
		WriteCurrentData header = null;
		Host.Build (() => {
			shop = Make<BuyItem> ("Shop");
			shop.popupScreen = new GameObject ("WheelsPopup");
			header = Make<WriteCurrentData> ("Header");
			header.txtCoins = Make<Text> ("Coins");
			header.txtWheels = Make<Text> ("Wheels");
			header.txtRevives = Make<Text> ("Revives");
			shop.wcd = header;
		});
		Host.Step (Play.Frame);
		// Three packs exist. The unpaid buys add no wheels and leave the popup showing.
		Assert.Equal (3, Unibiller.AllPurchasableItems.Length);
		shop.Buy10Wheels ();
		shop.Buy200Wheels ();
		Assert.Equal (0, Constants.GetNumberOfWheels ());
		Assert.True (shop.popupScreen.activeSelf);
		int expected = 0;
		// Completing packs 0, 1 and 2 adds 10, 70 and 200, for running totals of 10, 80 and 280,
		// each echoed in the header.
		foreach (int i in new[] { 0, 1, 2 }) {
			Unibiller.CompletePurchaseForTest (Unibiller.AllPurchasableItems [i]);
			expected += new[] { 10, 70, 200 } [i];
			Assert.Equal (expected, Constants.GetNumberOfWheels ());
			Assert.Equal (expected.ToString (), header.txtWheels.text);
		}
		Assert.False (shop.popupScreen.activeSelf);
	}

	[Fact]
	public void FirstRunOffersARandomNameOnceAndOkAndSettingsSaveIt ()
	{
		Play.Fresh ();
		LoginPopup login = null;
		InputSettings settings = null;
		Host.Build (() => {
			new GameObject ("Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
			login = Make<LoginPopup> ("Login");
			login.popup = new GameObject ("Popup");
			login.popup.SetActive (false);
			login.buttonOK = new GameObject ("OK");
			login.buttonOK.transform.position = new Vector3 (10, -20, 5);
			login.buttonOK.AddComponent<BoxCollider> ();
			settings = Make<InputField> ("Name").gameObject.AddComponent<InputSettings> ();
		});
		Host.Step (Play.Frame);
		// On the first run the popup opens and is marked as shown. OK is then clicked at the
		// screen point the main camera gives for its collider.
		Assert.True (login.popup.activeSelf);
		Assert.Equal (1, Constants.IsShowedLoginPopup ());
		Input.Click (Camera.main.WorldToScreenPoint (login.buttonOK.transform.position));
		Host.Step (Play.Frame);
		Assert.False (login.gameObject.activeSelf);
		// The name must come from randomNames, stay the same on a second read, and appear in the
		// settings field.
		string name = Constants.GetPlayerName ();
		Assert.Contains (name, Constants.randomNames);
		Assert.Equal (name, Constants.GetPlayerName ());
		Assert.Equal (name, settings.GetComponent<InputField> ().text);
		// Calling SetIsChanging before the edit and SetPlayerName after it saves the typed name.
		settings.SetIsChanging ();
		settings.GetComponent<InputField> ().text = "Rider";
		Host.Step (Play.Frame);
		settings.SetPlayerName ();
		Assert.Equal ("Rider", Constants.GetPlayerName ());
		login.popup.SetActive (false);
		// A popup built later must not reopen the shared popup, because it has already been shown.
		Host.Build (() => Make<LoginPopup> ("Again").popup = login.popup);
		Host.Step (Play.Frame);
		Assert.False (login.popup.activeSelf);
	}

	/// <summary>
	/// Four magnets are stored before the tab is built. The selected tab shows its panel, hides the
	/// other one, and fills the labels with 4 and the unset armor count 0.
	/// </summary>
	[Fact]
	public void SelectedTabShowsItsPanelWithTheSavedPowerupCounts ()
	{
		Play.Fresh ();
		Constants.IncreaseNumberPowerupMagnet (4);
		SetValues values = null;
		GameObject other = null;
		Host.Build (() => {
			ChangeBackgroundForButton tab = Make<Image> ("PowerupsTab").gameObject.AddComponent<ChangeBackgroundForButton> ();
			tab.isSelected = true;
			ShowHideMenus menus = tab.gameObject.AddComponent<ShowHideMenus> ();
			menus.panelsToShow = new[] { new GameObject ("Powerups") };
			menus.panelsToShow [0].SetActive (false);
			other = new GameObject ("Looks");
			menus.panelsToHide = new[] { other };
			values = tab.gameObject.AddComponent<SetValues> ();
			values.labels = new[] { Make<Text> ("Magnets", menus.panelsToShow [0].transform), Make<Text> ("Armors", menus.panelsToShow [0].transform) };
			values.powerupIDs = new[] { Constants.MAGNET, Constants.ARMOR };
		});
		Assert.True (values.labels [0].gameObject.activeInHierarchy);
		Assert.False (other.activeSelf);
		Assert.Equal (new[] { "4", "0" }, values.labels.Select (l => l.text));
	}
}
