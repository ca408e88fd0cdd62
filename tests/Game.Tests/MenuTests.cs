/*
 * Drives the main menu's buttons and panels with Unity messages and checks the effects on
 * GlobalVar, PlayerPrefs, the loaded level and the base camera's input. Each test first calls
 * Host.Start. It then builds the objects a scene would hold with small helpers (Menu, ShopMenu,
 * MainCamera) and sends OnClick or OnPress. Time is advanced with PlayerLoop.Run or
 * PlayerLoop.Frame, so delayed opens, closes and level loads have happened before the asserts.
 * Whether the BaseCamera's UICamera is enabled is the shared sign that a panel has taken input or
 * given it back. Every test ends by requiring PlayerLoop.Errors to be empty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using prime31;
using UnityEngine;
using Xunit;

// The main menu's modes, options, the coin shop, reset, free coins, ads and leaderboards; and the
// achievement panel's "go" to the main camera.
public class MenuTests
{
	/// <summary>
	/// Parents the new object under parent, so parent.transform.FindChild(name) finds it later, as
	/// the tests do for back, close and restore.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject c = new GameObject(name);
		c.transform.parent = parent.transform;
		return c;
	}

	/// <summary>
	/// Adds T to a new named child and returns it, used to fill a panel script's fields with the
	/// pieces it expects.
	/// </summary>
	static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	// The menu scene's base camera and loading overlay.
	static loading Menu()
	{
		// BaseInput looks this camera up by the name BaseCamera, so the name must stay as written.
		Host.Make<UICamera>("BaseCamera");
		return Host.Make<loading>("loading");
	}

	static bool BaseInput()
	{
		// True while the menu takes input; each panel opened in these tests turns it off and gives
		// it back when it closes.
		return GameObject.Find("BaseCamera").GetComponent<UICamera>().enabled;
	}

	static GameObject Shop()
	{
		// The live shop is a copy of its prefab, so it carries the (Clone) suffix; null once it
		// has closed.
		return GameObject.Find("ShopPanl(Clone)");
	}

	// The menu with its coin button, and the shop prefab the button opens: the panel, its loading
	// cover, the packs, restore and back.
	static BuyCoinsBtn ShopMenu()
	{
		Menu();
		// The parts added below belong to the prefab, so the opened copy has them too and its
		// buttons can be found by name.
		GameObject p = Host.Prefab("UI/ShopPanl", typeof(UIRoot), typeof(UIPanel));
		ShopPanlScript s = p.AddComponent<ShopPanlScript>();
		s.pn = Child(p, "pn");
		s.loadingbg = Child<UISprite>(p, "loadingbg");
		s.loadingText = Child<UILabel>(p, "loadingText");
		// Each button's flag is its pack, and the product requested is "f" plus that flag, as
		// buy20000 asking for f20000 shows.
		foreach (string pack in new[] { "20000", "50000", "Double", "Infinity" })
		{
			BuyBtnScript b = Child<BuyBtnScript>(p, "buy" + pack);
			b.msg = p;
			b.flag = pack;
		}
		Child<restoreBtn>(p, "restore").msg = p;
		Child<BackBtn>(p, "back").meg = p;
		// OpenShop finds this button by the name BuyCoins.
		BuyCoinsBtn coins = Host.Make<BuyCoinsBtn>("BuyCoins");
		coins.bg = Host.Make<UISlicedSprite>("bg");
		return coins;
	}

	// The battle scene's camera: mainScript with its markers, hero and loading overlay, on wave 3.
	static mainScript MainCamera()
	{
		// Mode 0 on wave 3, with that wave's prefab registered for the scene to load.
		GlobalVar.NowMode = 0;
		GlobalVar.nowWave = 3;
		Host.Prefab("Wave/wave3");
		// Fields are wired while the object is inactive; SetActive(true) then runs mainScript's
		// start-up with them in place.
		GameObject cam = Host.Inactive("Main Camera");
		cam.AddComponent<Camera>();
		mainScript m = cam.AddComponent<mainScript>();
		m.startobj = new GameObject("start");
		m.endobj = new GameObject("end");
		m.thplay = new GameObject("Leonidas");
		m.loading = Host.Make<loading>("loading");
		cam.SetActive(true);
		return m;
	}

	[Fact]
	public void ClassicGoesToBattleOrUpgradeByWave()
	{
		Host.Start();
		// Wave 3 goes through upgrade, wave 2 straight to battle; either way NowMode is reset from
		// 5 to 0.
		foreach (int wave in new[] { 3, 2 })
		{
			GlobalVar.nowWave = wave;
			GlobalVar.NowMode = 5;
			ClassicBtn b = Host.Make<ClassicBtn>("Classic");
			b.lod = Menu();
			b.SendMessage("OnClick");
			// One second passes so the level change has happened before it is checked.
			PlayerLoop.Run(1);
			Assert.Equal(0, GlobalVar.NowMode);
			Assert.Equal(wave > 2 ? "upgrade" : "battle", Application.loadedLevelName);
		}
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void EndlessOpensItsModeOrTheUnlockPanel()
	{
		Host.Start();
		GameObject p = Host.Prefab("UI/Unlock", typeof(UIRoot));
		Unlock u = p.AddComponent<Unlock>();
		u.pn = Child(p, "pn");
		u.txt = Child<UILabel>(p, "txt");
		Child<BackBtn>(p, "back").meg = p;
		// ty 0, 1 and 2 are Endless, Adv Endless and Hell Endless; each is locked while unlockMode
		// equals ty and opens once unlockMode is ty + 1.
		for (int ty = 0; ty < 3; ty++)
		{
			// Locked: the panel of that mode, input off behind it; back closes it and gives input back.
			GlobalVar.unlockMode = ty;
			Endless e = Host.Make<Endless>("Endless");
			e.lod = Menu();
			e.unlock = p;
			e.ty = ty;
			e.SendMessage("OnClick");
			PlayerLoop.Run(1);
			GameObject panel = GameObject.Find("Unlock(Clone)");
			// The panel is told which mode it is about, and its pn is at full scale once open.
			Assert.Equal(ty, panel.GetComponent<Unlock>().thetype);
			Assert.Contains(new[] { "Endless", "Adv Endless", "Hell Endless" }[ty] + " mode is locked.", panel.GetComponent<Unlock>().txt.text);
			Assert.Equal(Vector3.one, panel.GetComponent<Unlock>().pn.transform.localScale);
			Assert.False(BaseInput());
			// Back acts on press, not click; 1.5 s lets the delayed close finish before the panel
			// is looked for.
			panel.transform.FindChild("back").SendMessage("OnPress", true);
			PlayerLoop.Run(1.5f);
			Assert.Null(GameObject.Find("Unlock(Clone)"));
			Assert.True(BaseInput());
			// Closing the panel leaves unlockMode as it was.
			Assert.Equal(ty, GlobalVar.unlockMode);
			// Open: the mode, through upgrade.
			GlobalVar.unlockMode = ty + 1;
			e.SendMessage("OnClick");
			PlayerLoop.Run(1);
			// The mode set is ty + 1, so Endless (ty 0) becomes mode 1.
			Assert.Equal(ty + 1, GlobalVar.NowMode);
			Assert.Equal("upgrade", Application.loadedLevelName);
		}
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PvPChecksTheVersionThenReachesUpgradeEvenWithSignInRefused()
	{
		Host.Start();
		ClassicBtn b = Host.Make<ClassicBtn>("PvPBtn");
		b.lod = Menu();
		// With flg at -1 the button sets NowMode to -1 when it gets through.
		b.flg = -1;
		GlobalVar.NowMode = 0;
		// A newer version than the installed one stops the button at a "Version expired!" alert,
		// with no mode change and no level load.
		GlobalVar.newestVersion = GlobalVar.nowVersion + 1;
		b.SendMessage("OnClick");
		PlayerLoop.Run(1);
		Assert.Equal("Version expired!", EtceteraManager.alerts[0].title);
		Assert.Equal(0, GlobalVar.NowMode);
		Assert.Equal("", Application.loadedLevelName);
		// With equal versions, sign-in is refused (isgamecenter stays false), yet upgrade still
		// loads and no second alert is raised.
		GlobalVar.newestVersion = GlobalVar.nowVersion;
		b.SendMessage("OnClick");
		PlayerLoop.Run(1);
		Assert.False(GlobalVar.isgamecenter);
		Assert.Equal(-1, GlobalVar.NowMode);
		Assert.Equal("upgrade", Application.loadedLevelName);
		Assert.Single(EtceteraManager.alerts);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void OptionsOpenAndClose()
	{
		Host.Start();
		Menu();
		GameObject p = Host.Prefab("UI/Opt", typeof(UIRoot));
		p.AddComponent<Opt>().pn = Child(p, "pn");
		Child<closeBtn>(p, "close").msg = p;
		Host.Make<OptBtn>("OptBtn").op = p;
		GameObject.Find("OptBtn").SendMessage("OnClick");
		PlayerLoop.Run(1);
		GameObject opt = GameObject.Find("Opt(Clone)");
		// The opened copy's UIRoot is switched to automatic, and the menu loses input behind it.
		Assert.True(opt.GetComponent<UIRoot>().automatic);
		Assert.False(BaseInput());
		// Options close on click, unlike the back buttons, which act on press.
		opt.transform.FindChild("close").SendMessage("OnClick");
		PlayerLoop.Run(1.5f);
		Assert.Null(GameObject.Find("Opt(Clone)"));
		Assert.True(BaseInput());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ShopUnpaidUnlocksAndPaidAddsThePackSavedWithThanks()
	{
		Host.Start();
		// 100 gold to start, so a pack of 50000 shows as 50000 + 100 = 50100.
		GlobalVar.myGold = 100;
		ShopMenu().SendMessage("OnClick");
		// One frame opens the shop and starts billing.
		PlayerLoop.Frame();
		Assert.True(AndroidPurchases.billingStarted);
		Assert.False(BaseInput());
		// Unpaid: the panel unlocks and closes, no gold.
		Shop().transform.FindChild("buy20000").SendMessage("OnClick");
		Assert.Equal("f20000", AndroidPurchases.asked[0]);
		Assert.False(GlobalVar.shopObj.GetComponent<ShopPanlScript>().loadingText.gameObject.activeSelf);
		PlayerLoop.Run(1.5f);
		Assert.Null(Shop());
		Assert.True(BaseInput());
		Assert.Equal(100, GlobalVar.myGold);
		// Paid (from the results panel's double button): the pack's gold, ads off, saved, thanks, closed.
		AndroidPurchases.setPaid("f50000");
		// The results panel's DoubleButton opens the same shop.
		Host.Make<DoubleButton>("Double").SendMessage("OnClick");
		PlayerLoop.Frame();
		Shop().transform.FindChild("buy50000").SendMessage("OnClick");
		// One click adds the gold, sets showadv to 0 and saves both.
		Assert.Equal(50100, GlobalVar.myGold);
		Assert.Equal(0, GlobalVar.showadv);
		Assert.Equal(50100, PlayerPrefs.GetInt("myGold"));
		Assert.Equal(0, PlayerPrefs.GetInt("showadv"));
		Assert.Equal("Thank you!", Shop().GetComponent<ShopPanlScript>().loadingText.text);
		// The thank-you keeps the panel up longer; 3.5 s is enough for it to close.
		PlayerLoop.Run(3.5f);
		Assert.Null(Shop());
		Assert.True(BaseInput());
		Assert.Empty(PlayerLoop.Errors);
	}

	// Opens the shop from the menu's coin button, as the player does.
	static ShopPanlScript OpenShop()
	{
		// Run(1) lets the click open the panel before it is looked up.
		GameObject.Find("BuyCoins").SendMessage("OnClick");
		PlayerLoop.Run(1);
		return Shop().GetComponent<ShopPanlScript>();
	}

	[Fact]
	public void ShopBackClosesAndRestoreUnlocksOrGivesWhatWasPaid()
	{
		Host.Start();
		ShopMenu();
		// Back on press closes the panel and gives input back.
		OpenShop().transform.FindChild("back").SendMessage("OnPress", true);
		PlayerLoop.Run(1.5f);
		Assert.Null(Shop());
		Assert.True(BaseInput());
		// Nothing paid: the panel unlocks and closes.
		ShopPanlScript shop = OpenShop();
		// restore sets isrestore; with nothing paid it ends the way a failed purchase does.
		shop.transform.FindChild("restore").SendMessage("OnClick");
		Assert.True(GlobalVar.isrestore);
		Assert.False(shop.loadingText.gameObject.activeSelf);
		PlayerLoop.Run(1.5f);
		Assert.Null(Shop());
		// A pack paid before comes back, with thanks.
		AndroidPurchases.setPaid("fDouble");
		shop = OpenShop();
		shop.transform.FindChild("restore").SendMessage("OnClick");
		// A restored fDouble sets isDouble, saves it and shows the thanks.
		Assert.Equal(1, GlobalVar.isDouble);
		Assert.Equal(1, PlayerPrefs.GetInt("isDouble"));
		Assert.Equal("Thank you!", shop.loadingText.text);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PaidDoubleAndInfinityPacksDoubleTheAwardAndKeepTheGold()
	{
		Host.Start();
		ShopMenu();
		// Both are marked paid before either is bought; asked must then hold exactly these two
		// requests, in this order.
		AndroidPurchases.setPaid("fDouble");
		AndroidPurchases.setPaid("fInfinity");
		OpenShop().transform.FindChild("buyDouble").SendMessage("OnClick");
		// 3.5 s lets the first purchase's thanks close before the shop opens again.
		PlayerLoop.Run(3.5f);
		OpenShop().transform.FindChild("buyInfinity").SendMessage("OnClick");
		Assert.Equal(new[] { "fDouble", "fInfinity" }, AndroidPurchases.asked);
		Assert.Equal(1, PlayerPrefs.GetInt("isDouble"));
		Assert.Equal(1, PlayerPrefs.GetInt("Infinity"));
		// Infinity: the gold shown is written back after spending.
		GameObject coins = Host.Inactive("coins");
		UILabel label = coins.AddComponent<UILabel>();
		coins.AddComponent<getMyCoinsScript>();
		coins.SetActive(true);
		GlobalVar.myGold -= 1000;
		PlayerLoop.Run(0.6f);
		Assert.Equal("8888888", label.text);
		Assert.Equal(8888888, GlobalVar.myGold);
		// Double: the next award is doubled.
		MainCamera();
		PlayerLoop.Frame();
		GlobalVar.isSwin = true;
		GlobalVar.isDesGate = false;
		GlobalVar.collectedGlod = 0;
		TitWaveOverScript t = WaveTests.Results();
		PlayerLoop.Frame();
		// The total must be exactly twice the award; the award must not be 0, or 0 = 2 × 0 would
		// pass.
		Assert.Equal(2 * int.Parse(t.AwardsGoldstext.text), int.Parse(t.ToTalGoldstext.text));
		Assert.NotEqual("0", t.AwardsGoldstext.text);
		Assert.Empty(PlayerLoop.Errors);
	}

	// What is saved (the keys are GlobalVar's field names) and every table entry's values, as text.
	static string SavedAndTables()
	{
		// Reads each public static GlobalVar field that has a PlayerPrefs key of the same name as
		// an int. For each type in Host.tables it then reads every public static field's own
		// non-generic instance fields. Two snapshots match only if saves and table values agree
		// field by field.
		StringBuilder s = new StringBuilder();
		foreach (FieldInfo f in typeof(GlobalVar).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (PlayerPrefs.HasKey(f.Name)) s.Append(f.Name + "=" + PlayerPrefs.GetInt(f.Name) + ";");
		foreach (Type m in Host.tables)
			foreach (FieldInfo f in m.GetFields(BindingFlags.Public | BindingFlags.Static))
				foreach (FieldInfo v in f.FieldType.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (!v.FieldType.IsGenericType) s.Append(f.Name + "." + v.Name + "=" + v.GetValue(f.GetValue(null)) + ";");
		return s.ToString();
	}

	[Fact]
	public void ResetGameAsksAndOnlyYesGivesAFreshStartsGame()
	{
		Host.Start();
		// Saving straight after Host.Start gives the new-game snapshot that a reset must return
		// to.
		GameManager.saveslot();
		string fresh = SavedAndTables();
		// Progress across gold, wave, army, magic, towers, items, slots, unlocks and hero;
		// initTables and saveslot carry it into the tables and the save, so both differ from
		// fresh.
		GlobalVar.myGold = 5000;
		GlobalVar.nowWave = 12;
		GlobalVar.Arm_Swordsman = 4;
		GlobalVar.Arm_Pikeman = 3;
		GlobalVar.Mag_MagicArrowLevel = 2;
		GlobalVar.ArcherTowerLever = 2;
		GlobalVar.CastleGateLever = 3;
		GlobalVar.Itm_BoulderCount = 3;
		GlobalVar.An2 = CharecterEnum.Archer;
		GlobalVar.unlockMode = 3;
		GlobalVar.LeonidasLevel = 5;
		GameManager.initTables();
		GameManager.saveslot();
		ResetGame r = Host.Make<ResetGame>("ResetGame");
		r.SendMessage("OnClick");
		// ResetGame asks first; No leaves both memory and save untouched.
		Assert.Equal(new[] { "Yes!", "No" }, EtceteraManager.alerts[0].buttons);
		EtceteraManager.answer("No");
		Assert.Equal(5000, GlobalVar.myGold);
		Assert.Equal(12, PlayerPrefs.GetInt("nowWave"));
		r.SendMessage("OnClick");
		// Yes! brings saves and tables back to exactly the fresh snapshot, and LeonidasLiveValue
		// to 100.
		EtceteraManager.answer("Yes!");
		Assert.Equal(fresh, SavedAndTables());
		Assert.Equal(100, GlobalVar.LeonidasLiveValue);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void FreeCoinsHiddenOutsideOfferWallBuildsAndTheWallsAnswersAddGold()
	{
		Host.Start();
		// With islimei false, both free-coin buttons hide themselves in their first frame.
		GlobalVar.islimei = false;
		FreeBtnScript free = Host.Make<FreeBtnScript>("FreeBtnlimei");
		free.bg = Host.Make<UISlicedSprite>("bg");
		FreenBtnYoumi youmi = Host.Make<FreenBtnYoumi>("Youmi");
		youmi.bg = free.bg;
		PlayerLoop.Frame();
		Assert.False(free.gameObject.activeSelf);
		Assert.False(youmi.gameObject.activeSelf);

		// With islimei true and the language Chinese, both stay visible.
		GlobalVar.islimei = true;
		GlobalVar.language = Language.Chinese;
		GlobalVar.myGold = 100;
		free = Host.Make<FreeBtnScript>("FreeBtnlimei");
		free.bg = Host.Make<UISlicedSprite>("bg");
		youmi = Host.Make<FreenBtnYoumi>("Youmi");
		youmi.bg = free.bg;
		PlayerLoop.Frame();
		Assert.True(free.gameObject.activeSelf && youmi.gameObject.activeSelf);
		free.SendMessage("OnClick");
		// The click opens the wall through an Android call, checked by the recorded method text.
		Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith("addAdWallView(False)"));
		// The wall's balance is reduced first; gold comes with the reduction's success, once.
		free.SendMessage("queryscore", "300,x");
		Assert.Contains(AndroidJavaObject.Calls, c => c.EndsWith("ImmobViewReduceScore(300)"));
		Assert.Equal(100, GlobalVar.myGold);
		// The first successful reply adds the 300 and the repeat adds nothing: 100 + 300 = 400.
		free.SendMessage("ImmobViewReduceScore", "1,ok");
		free.SendMessage("ImmobViewReduceScore", "1,ok");
		Assert.Equal(400, GlobalVar.myGold);
		// The other wall's getscore adds its 50 directly and saves it: 450.
		youmi.SendMessage("getscore", "50");
		Assert.Equal(450, GlobalVar.myGold);
		Assert.Equal(450, PlayerPrefs.GetInt("myGold"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void AdsShownAndHiddenAsShowadvSaysAndScoresReported()
	{
		Host.Start();
		// MainCamera runs in a fresh game, where showadv is 1.
		MainCamera();
		// A new game is unpaid: ads on, the "no ads" offer shows; a purchase hides it.
		Assert.Equal(1, GlobalVar.showadv);
		GameObject noAds = Host.Make<noads>("noads").gameObject;
		PlayerLoop.Frame();
		Assert.True(noAds.activeSelf);
		// A completed purchase through deal hides the no-ads offer on the next frame.
		ShopPanlScript.deal("f20000");
		PlayerLoop.Frame();
		Assert.False(noAds.activeSelf);
		// Pausing shows ads only when showadv is -1, not at 0; goon hides them in both cases.
		foreach (int adv in new[] { -1, 0 })
		{
			GlobalVar.showadv = adv;
			// Built inactive so that pn is set before TitzantingScript starts.
			GameObject pause = Host.Inactive("Titzanting");
			pause.AddComponent<UIRoot>();
			pause.AddComponent<TitzantingScript>().pn = Child(pause, "pn");
			pause.SetActive(true);
			PlayerLoop.Frame();
			Assert.Equal(adv == -1, AdMobUnityPlugin.adsShown);
			Assert.False(noAds.activeSelf);
			pause.SendMessage("goon");
			Assert.False(AdMobUnityPlugin.adsShown);
		}
		// Leaderboards: the count goes up; the win ratio only follows a report that succeeded.
		PvP.pvpreportpvptimes();
		PvP.pvpreportpvpwintimes();
		Assert.Equal(1, GlobalVar.pvpwintimes);
		Assert.Equal(0, GlobalVar.pvpshenglv);
		Assert.Empty(Social.reports);
		// Signed in: the endless run's time, then its coins and silver, reach their boards.
		Social.signInAllowed = true;
		// Once signed in, the next report succeeds and pvpshenglv becomes 5000.
		Social.localUser.Authenticate(PvP.ProcessAuthentication1);
		Assert.True(GlobalVar.isgamecenter);
		PvP.pvpreportpvptimes();
		Assert.Equal(5000f, GlobalVar.pvpshenglv);
		GlobalVar.NowMode = 1;
		GlobalVar.isSwin = true;
		// An endless win with timerjishi 900 is reported to grp.EndlessMode as 9000.
		GlobalVar.timerjishi = 900;
		GlobalVar.collectedGlod = 10;
		WaveTests.Results();
		PlayerLoop.Frame();
		Assert.Contains(new KeyValuePair<string, long>("grp.EndlessMode", 9000), Social.reports);
		// Coins and silver follow about a second later; the collected coins land between 600 and
		// 790.
		PlayerLoop.Run(1.1f);
		Assert.Contains(new KeyValuePair<string, long>("grp.CollectedCoins", GlobalVar.GM_CollectedCoins), Social.reports);
		Assert.Contains(new KeyValuePair<string, long>("grp.CollectedSilver", GlobalVar.GM_CollectedSilver), Social.reports);
		Assert.InRange(GlobalVar.GM_CollectedCoins, 600, 790);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void AchievementPanelClosingGoesOnToTurnSense()
	{
		Host.Start();
		MainCamera();
		PlayerLoop.Run(4.5f);
		GlobalVar.completed = 3;
		GameObject p = Host.Inactive("UnlockedPanl");
		p.AddComponent<UIRoot>();
		UnlockedPanl u = p.AddComponent<UnlockedPanl>();
		u.pn = Child(p, "pn");
		u.icobg = Child(p, "icobg");
		u.ico = Child<UISprite>(p, "ico");
		u.tname = Child<UISprite>(p, "tname");
		u.text = Child<UISprite>(p, "text");
		u.title = Child<UISprite>(p, "title");
		u.nd = Child<UISprite>(p, "nd");
		u.tms = Child<UISprite>(p, "tms");
		u.ndt = Child<UILabel>(p, "ndt");
		u.tmst = Child<UILabel>(p, "tmst");
		// Type 21 with iscloseflag 1 and completed 3 shows +90% and sets turnSense to index; back
		// then loads that level.
		u.thetype = 21;
		u.iscloseflag = 1;
		Child<BackBtn>(p, "back").meg = p;
		p.SetActive(true);
		PlayerLoop.Frame();
		Assert.Equal("+90%", u.ndt.text);
		Assert.Equal("index", GlobalVar.turnSense);
		p.transform.FindChild("back").SendMessage("OnPress", true);
		PlayerLoop.Run(2);
		Assert.Equal("index", Application.loadedLevelName);
		Assert.Empty(PlayerLoop.Errors);
	}
}
