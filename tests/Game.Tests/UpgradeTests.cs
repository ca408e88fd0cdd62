/*
 * Drives the upgrade and pre-battle screens on a fake Unity host. Make builds each script on an
 * inactive object, applies the test's settings, wires every unset widget field to a fresh child
 * and only then activates it. Panels are registered as prefabs by path and read back as their
 * (Clone) copies once the code under test opens them. Input arrives as SendMessage OnPress or
 * OnClick, and PlayerLoop.Run advances game time so delayed steps complete. Results are read from
 * GlobalVar, the managers' live objects and PlayerPrefs, and each scene test ends by asserting
 * that PlayerLoop.Errors is empty.
 */
using System;
using System.Reflection;
using prime31;
using UnityEngine;
using Xunit;

// Scene changes, the upgrade screen and its panels, troop selection and buying battle items.
public class UpgradeTests
{
	// Each unset public widget or object field of c gets a child object of its own, as the scene
	// or prefab holds it.
	static T Wire<T>(T c) where T : Component
	{
		// Only public instance fields are visited; private and static fields fall outside these
		// binding flags.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Fields already set by Make's callback are kept. Plain data fields such as strings,
			// numbers and enums are neither GameObject nor Component, so they are left alone.
			if (f.GetValue(c) != null || (f.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(f.FieldType))) continue;
			// Each child is named after its field and parented to c, so destroying the panel
			// destroys its widgets with it.
			GameObject g = new GameObject(f.Name);
			g.transform.parent = c.transform;
			// A GameObject field receives the child itself; a component field receives a new
			// component of the field's exact type, added to that child.
			f.SetValue(c, f.FieldType == typeof(GameObject) ? g : g.AddComponent(f.FieldType));
		}
		return c;
	}

	// A scene object: T set by the scene, its widgets wired, then woken.
	static T Make<T>(string name, Action<T> set = null) where T : Component
	{
		// Unity holds back Awake and OnEnable on an inactive object. Activating last means those
		// callbacks see every field filled by set and Wire.
		GameObject go = Host.Inactive(name);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		Wire(c);
		go.SetActive(true);
		return c;
	}

	// A panel prefab at path: its UIRoot and T on the root, the widgets as children.
	static GameObject Panel<T>(string path) where T : Component
	{
		// The panel exists only as a prefab at path; the buttons under test instantiate it, which
		// is why tests reach the live copy through Open.
		GameObject p = Host.Prefab(path, typeof(UIRoot), typeof(T));
		Wire(p.GetComponent<T>());
		return p;
	}

	// The upgrade screen's cameras the panels look for.
	static UICamera Cams()
	{
		Host.Make<AudioSource>("UI Root (2D)");
		return Host.Make<UICamera>("BaseCamera");
	}

	static T Open<T>(string prefab) where T : Component
	{
		// Unity names instantiated copies with a (Clone) suffix. If the panel was never opened,
		// Find returns null and the GetComponent call throws NullReferenceException.
		return GameObject.Find(prefab + "(Clone)").GetComponent<T>();
	}

	// The panel's upgrade button.
	static void Press(Component panel)
	{
		// One button type serves every upgrade panel in these tests. A new button is made on each
		// call, aimed at the panel through meg and pressed once.
		Make<doLeoAndSkillUpgrade>("upbtn", d => d.meg = panel.gameObject).SendMessage("OnPress", true);
	}

	[Fact]
	public void SceneChangePassesThroughLoading()
	{
		Host.Start();
		Make<LongLongAgoScript>("story");
		// After 16 s the story script has moved on to the battle scene.
		PlayerLoop.Run(16f);
		Assert.Equal("battle", Application.loadedLevelName);
		loading lod = Make<loading>("loading");
		lod.show("index");
		// After 0.3 s the old scene is still loaded; by 0.8 s in total, index has loaded and
		// turnSense is set.
		PlayerLoop.Run(0.3f);
		Assert.Equal("battle", Application.loadedLevelName);
		PlayerLoop.Run(0.5f);
		Assert.Equal("index", GlobalVar.turnSense);
		Assert.Equal("index", Application.loadedLevelName);
		// Unity's overloaded == reports a destroyed object as null, so this checks that the
		// overlay removed itself.
		Assert.True(lod == null);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void UpgradeScreenTabsNextAndBack()
	{
		Host.Start();
		GlobalVar.nowWave = 5;
		Cams();
		// GameObject.Find in the setter needs BaseCamera to exist already, which is why Cams ran
		// first.
		upgradeRightScript right = Make<upgradeRightScript>("Right", r => r.BaseCamera = GameObject.Find("BaseCamera"));
		GameObject troops = Host.Inactive("selecttroops");
		upgradeMainScript main = Make<upgradeMainScript>("upgrade", m => { m.Right = right.gameObject; m.nextObj = troops; });
		Assert.Equal("Wave5", main.nowWave.text);
		// With flag 2, part2 shows, part1 hides, and ArmiesClipView is reparented under BaseCamera
		// while that tab is open.
		Make<LeftBtnsErea>("tabArmies", t => { t.msg = right.gameObject; t.flag = 2; }).SendMessage("OnPress", true);
		Assert.True(right.part2.activeSelf);
		Assert.False(right.part1.activeSelf);
		Assert.Same(right.BaseCamera.transform, right.ArmiesClipView.transform.parent);
		nextBtnScript next = Make<nextBtnScript>("next", n => n.msg = main.gameObject);
		PlayerLoop.Run(1.2f);
		next.SendMessage("OnPress", true);
		PlayerLoop.Run(2.1f);
		Assert.True(troops.activeSelf);
		Assert.False(main.gameObject.activeSelf);
		// Leaving through next puts ArmiesClipView back under part2, undoing the tab's
		// reparenting.
		Assert.Same(right.part2.transform, right.ArmiesClipView.transform.parent);
		main.gameObject.SetActive(true);
		BackBtn back = Make<BackBtn>("back", b => b.meg = main.gameObject);
		PlayerLoop.Run(1.2f);
		back.SendMessage("OnPress", true);
		PlayerLoop.Run(1.5f);
		// Back from this screen loads the index scene.
		Assert.Equal("index", Application.loadedLevelName);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void HeroUpgradePaysSavesAndUnlocksSkill()
	{
		Host.Start();
		// Both cameras exist so that the unlock panel's turning off and restoring of input can be
		// checked on each.
		UICamera cam = Cams(), sec = Host.Make<UICamera>("SecCamera");
		Panel<UnlockedPanl>("UI/UnlockedPanl");
		GameObject tit = Panel<TitLeoAndSkillUpgrade>("UI/TitLeo");
		// Hero at level 2 with 1000 gold: the panel shows 300 for the next level.
		GameManager._Leonidas.setValue(2);
		GlobalVar.myGold = 1000;
		LeonidasPartScript part = Make<LeonidasPartScript>("Leonidas");
		Make<LeoAndSkillUpBtn>("leoUp", b => b.theobj = tit).SendMessage("OnClick");
		// One frame lets the opened panel fill its labels.
		PlayerLoop.Frame();
		TitLeoAndSkillUpgrade up = Open<TitLeoAndSkillUpgrade>("TitLeo");
		Assert.Equal("300", up.upgload.text);
		Press(up);
		// After the press and 1.1 s: 1000 - 300 = 700 gold, level 3 saved, a published attack of
		// 19 and the panel destroyed.
		PlayerLoop.Run(1.1f);
		Assert.True(up == null);
		Assert.Equal(700, GlobalVar.myGold);
		Assert.Equal(19f, GlobalVar.LeonidasAttackValue);
		Assert.Equal(3, PlayerPrefs.GetInt("LeonidasLevel"));
		Assert.Equal("3", part.Lv.text);
		// Reaching level 3 unlocks MagicArrow at level 1 and opens UnlockedPanl with thetype 1;
		// both the level and the unlock are saved to PlayerPrefs.
		Assert.Equal(1, GlobalVar.Mag_MagicArrowLevel);
		Assert.Equal(1, Open<UnlockedPanl>("UnlockedPanl").thetype);
		Assert.Equal(1, PlayerPrefs.GetInt("Mag_MagicArrowLevel"));
		// Closing the unlock panel gives input back to both cameras it turned off.
		Assert.False(cam.enabled || sec.enabled);
		Open<UnlockedPanl>("UnlockedPanl").SendMessage("doBack");
		// Cameras come back 0.7 s after doBack.
		PlayerLoop.Run(0.7f);
		Assert.True(cam.enabled && sec.enabled);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ReachingItsWaveUnlocksATroopThenATowerToBuy()
	{
		Host.Start();
		Cams();
		Panel<UnlockedPanl>("UI/UnlockedPanl");
		GlobalVar.nowWave = 4;
		Make<LeonidasPartScript>("Leonidas");
		// One frame lets the hero part check wave 4 and open UnlockedPanl for the pikeman with
		// thetype 6, saving Arm_Pikeman as 1 while Arm_Archer stays 0.
		PlayerLoop.Frame();
		UnlockedPanl panel = Open<UnlockedPanl>("UnlockedPanl");
		Assert.Equal(6, panel.thetype);
		Assert.Equal(1, GlobalVar.jiesuoBigClass); // the "new" marker on the Pikeman card
		Assert.Equal(2, GlobalVar.jiesuoSmallClass);
		Assert.Equal(1, PlayerPrefs.GetInt("Arm_Pikeman"));
		Assert.Equal(0, GlobalVar.Arm_Archer);
		// Troop selection places it, with its level-1 stats.
		Make<SelecttroopsScript>("selecttroops");
		// With the pikeman unlocked, selection puts it in An2 and applies row 1 of its table to
		// the live object.
		Assert.Equal(CharecterEnum.Pikeman, GlobalVar.An2);
		Assert.Equal(ArmyManager.Pikeman.LevelAndGold[1].Attack, ArmyManager.Pikeman.attackValue);
		Assert.Equal(ArmyManager.Pikeman.LevelAndGold[1].Live, ArmyManager.Pikeman.liveValue);
		// Wave 10: the archer first, the archer tower on the next pass, offered to buy.
		UnityEngine.Object.Destroy(panel.gameObject);
		GlobalVar.nowWave = 10;
		PlayerLoop.Run(1.1f);
		Assert.Equal(1, GlobalVar.Arm_Archer);
		Assert.Equal(0, GlobalVar.ArcherTowerLever);
		// Removing the archer's panel lets the following check open the tower's: thetype 10, with
		// ArcherTowerLever saved as -1.
		UnityEngine.Object.Destroy(GameObject.Find("UnlockedPanl(Clone)"));
		PlayerLoop.Run(1f);
		Assert.Equal(10, Open<UnlockedPanl>("UnlockedPanl").thetype);
		Assert.Equal(-1, PlayerPrefs.GetInt("ArcherTowerLever"));
		// Row -1 supplies the price, so the tower is bought from level -1 straight to 1.
		Assert.Equal(CastleManager.ArcherTower.LevelAndGold[-1].needGold, CastleManager.ArcherTower.needGold);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void SkillUpgradeTakesMagicManagerRow()
	{
		Host.Start();
		Cams();
		GameObject tit = Panel<TitLeoAndSkillUpgrade>("UI/TitLeo");
		// At level 0 the skill row keeps hideupbtn inactive.
		GlobalVar.Mag_MagicArrowLevel = 0;
		SikillitemScript row = Make<SikillitemScript>("arrow", s => { s.thisMag = MagicEnum.MagicArrow; s.theobj = tit; });
		Assert.False(row.hideupbtn.activeSelf);
		// Unlocked while the screen was left.
		row.gameObject.SetActive(false);
		GlobalVar.Mag_MagicArrowLevel = 1;
		MagicManager.setMagValue();
		row.gameObject.SetActive(true);
		Assert.True(row.hideupbtn.activeSelf);
		// Gold is set to the price plus 5, so a correct charge leaves exactly 5.
		GlobalVar.myGold = MagicManager.MagicArrow.needGlod + 5;
		row.SendMessage("OnClick");
		PlayerLoop.Frame();
		TitLeoAndSkillUpgrade up = Open<TitLeoAndSkillUpgrade>("TitLeo");
		// The skill row opens the same TitLeo prefab as the hero upgrade, here with initType 2.
		Assert.Equal(2, up.initType);
		Press(up);
		PlayerLoop.Run(1.1f);
		Assert.Equal(5, GlobalVar.myGold);
		// Going from level 1 to 2 applies MagicManager's row 2, saves it and updates lv's text.
		Assert.Equal(MagicManager.MagicArrow.LevelAndGold[2].Attack, MagicManager.MagicArrow.attackValue);
		Assert.Equal(2, PlayerPrefs.GetInt("Mag_MagicArrowLevel"));
		Assert.Equal("2", row.lv.text);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ArmyUpgradeTakesArmyManagerRow()
	{
		Host.Start();
		Cams();
		GameObject tit = Panel<TitArmyUpgrade>("UI/TitArmy");
		// Pikeman at level 1 with its price plus 5 in gold; after upgrading, 5 gold remain and row
		// 2 is applied.
		GlobalVar.Arm_Pikeman = 1;
		ArmyManager.setValue();
		GlobalVar.myGold = ArmyManager.Pikeman.needGold + 5;
		ArmiesitemScript row = Make<ArmiesitemScript>("pikeman", a => { a.thisChact = CharecterEnum.Pikeman; a.theobj = tit; });
		// A frame lets the row finish setting up before it is clicked.
		PlayerLoop.Frame();
		row.SendMessage("OnClick");
		PlayerLoop.Frame();
		TitArmyUpgrade up = Open<TitArmyUpgrade>("TitArmy");
		// The panel previews row 2's attack in AT before anything is paid.
		Assert.Equal(ArmyManager.Pikeman.LevelAndGold[2].Attack.ToString(), up.AT.text);
		Press(up);
		PlayerLoop.Run(1.1f);
		Assert.Equal(5, GlobalVar.myGold);
		Assert.Equal(2, ArmyManager.Pikeman.NowLevel);
		Assert.Equal(ArmyManager.Pikeman.LevelAndGold[2].Live, ArmyManager.Pikeman.liveValue);
		Assert.Equal(2, PlayerPrefs.GetInt("Arm_Pikeman"));
		Assert.Equal("2", row.lv.text);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void CastleUpgradeBuysTowerAtMinusOne()
	{
		Host.Start();
		Cams();
		GameObject tit = Panel<TitCastleUpgrade>("UI/TitCastle");
		CastleitemScript row = Make<CastleitemScript>("archerTower", c => { c.thisItm = CastleEnum.ArcherTower; c.theobj = tit; });
		Assert.Equal("MAX", row.lv.text); // squashed while locked
		GlobalVar.ArcherTowerLever = -1;
		// Level -1 carries row -1's price of 300, and 1000 gold covers it. The 0.2 s wait lets the
		// row switch its button sprite to FbuyBtnCN and set lv's scale back to 1.
		CastleManager.setCasValue();
		GlobalVar.myGold = 1000;
		PlayerLoop.Run(0.2f);
		Assert.Equal("FbuyBtnCN", row.buybbtnbg.spriteName);
		Assert.Equal(new Vector3(1, 1, 1), row.lv.transform.localScale);
		row.SendMessage("OnClick");
		PlayerLoop.Frame();
		TitCastleUpgrade up = Open<TitCastleUpgrade>("TitCastle");
		Assert.Equal("1", up.lvF.text);
		Assert.Equal("300", up.upgload.text);
		Press(up);
		// A second press straight after the first is not charged again: gold drops once, 1000 -
		// 300 = 700, and the level goes from -1 to 1 and no further.
		Press(up);
		PlayerLoop.Run(1.1f);
		Assert.Equal(700, GlobalVar.myGold);
		Assert.Equal(1, GlobalVar.ArcherTowerLever);
		// needGold becomes row 1's 900, and the row's sprite switches to upgradeBtnCN.
		Assert.Equal(900, CastleManager.ArcherTower.needGold);
		Assert.Equal(1, PlayerPrefs.GetInt("ArcherTowerLever"));
		Assert.Equal("upgradeBtnCN", row.buybbtnbg.spriteName);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ItemUpgradeTakesItemManagerRow()
	{
		Host.Start();
		Cams();
		GameObject tit = Panel<TitItemUpgrade>("UI/TitItem");
		// Flurry starts at its initial level; gold is its price plus 5, so exactly 5 should
		// remain.
		GlobalVar.myGold = ItemManager.iFlurry.needGold + 5;
		ItemitemScript row = Make<ItemitemScript>("flurry", i => { i.thisItm = ItemEnum.iFlurry; i.theobj = tit; });
		PlayerLoop.Frame();
		row.SendMessage("OnClick");
		PlayerLoop.Frame();
		TitItemUpgrade up = Open<TitItemUpgrade>("TitItem");
		Assert.Equal(1, up.initType);
		Press(up);
		PlayerLoop.Run(1.1f);
		Assert.Equal(5, GlobalVar.myGold);
		// The upgrade lands on row 2, and its stime becomes lengTime.
		Assert.Equal(ItemManager.iFlurry.LevelAndGold[2].stime, ItemManager.iFlurry.lengTime);
		Assert.Equal(2, PlayerPrefs.GetInt("Itm_FlurryLevel"));
		Assert.Equal("2", row.lv.text);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TroopSelectionSavesPicksIntoSlots()
	{
		Host.Start();
		GlobalVar.Arm_Pikeman = 1;
		// The pikeman must be unlocked and its row applied before the selection screen wakes.
		ArmyManager.setValue();
		GameObject buy = Host.Inactive("buyitems");
		UISprite bg = Host.Make<UISprite>("zebg");
		SelecttroopsScript sel = Make<SelecttroopsScript>("selecttroops", s => { s.nextObj = buy; s.zebg = bg.gameObject.AddComponent<AlphaST>(); });
		SelectunitsScript sw = Make<SelectunitsScript>("cardSw", u => u.thischarer = CharecterEnum.Swordsman);
		SelectunitsScript pk = Make<SelectunitsScript>("cardPk", u => u.thischarer = CharecterEnum.Pikeman);
		SelectAnScript slot = Make<SelectAnScript>("slot0", a => a.weizhi = 0);
		nextBtnScript next = Make<nextBtnScript>("next", n => { n.msg = sel.gameObject; n.flag = 1; });
		PlayerLoop.Frame();
		Assert.False(sw.UIButtonColorObj.isTurnable);
		// Pressing the Pikeman card and then slot 0 puts the Pikeman in An1. After the Swordsman
		// card press, An2 holds Swordsman. Next with flag 1 saves An1 to PlayerPrefs and shows
		// buyitems.
		pk.SendMessage("OnPress", true);
		slot.SendMessage("OnPress", true);
		sw.SendMessage("OnPress", true);
		next.SendMessage("OnPress", true);
		Assert.Equal(CharecterEnum.Pikeman, GlobalVar.An1);
		Assert.Equal(CharecterEnum.Swordsman, GlobalVar.An2);
		Assert.Equal((int)CharecterEnum.Pikeman, PlayerPrefs.GetInt("An1"));
		Assert.True(buy.activeSelf);
		PlayerLoop.Run(1f);
		sel.SendMessage("doBack");
		PlayerLoop.Run(0.55f);
		// 0.55 s after doBack, the zebg sprite's alpha is back at 1.
		Assert.Equal(1f, bg.color.a);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void BuyBattleItemsWithPvPCapThenNext()
	{
		Host.Start();
		// NowMode -1 brings in the PvP cap: starting from 3 boulders, a buy of 3 is refused and
		// nothing is charged, while a buy of 2 goes through.
		GlobalVar.NowMode = -1;
		GlobalVar.Itm_BoulderCount = 3;
		GlobalVar.myGold = 10000;
		SelecttroopsScript troops = Make<SelecttroopsScript>("selecttroops");
		buyitemsScript shop = Make<buyitemsScript>("buyitems", b => b.backObj = troops);
		BuyItemsitem item = Make<BuyItemsitem>("boulder", i => i.thisItm = ItemEnum.iBoulder);
		ShowItems show = Make<ShowItems>("stock", s => s.thisitem = ItemEnum.iBoulder);
		Make<buyBtnScript>("buy3", b => { b.msg = item.gameObject; b.butcount = 3; }).SendMessage("OnPress", true);
		Assert.Equal(3, GlobalVar.Itm_BoulderCount);
		Make<buyBtnScript>("buy2", b => { b.msg = item.gameObject; b.butcount = 2; }).SendMessage("OnPress", true);
		PlayerLoop.Run(0.4f);
		// The price is per unit, so 2 boulders cost 2 * useGold. The new count of 5 is saved,
		// shown in cnt, and pvpmax appears.
		Assert.Equal(10000 - 2 * ItemManager.iBoulder.useGold, GlobalVar.myGold);
		Assert.Equal(5, PlayerPrefs.GetInt("Itm_BoulderCount"));
		Assert.Equal("5", show.cnt.text);
		Assert.True(show.pvpmax.gameObject.activeSelf);
		nextBtnScript next = Make<nextBtnScript>("next", n => n.msg = shop.gameObject);
		next.SendMessage("OnPress", true);
		PlayerLoop.Run(1.1f);
		// In NowMode -1, next requests a two-player GameCenter match instead of loading a scene;
		// the binding's calls list holds that request.
		Assert.Contains("showMatchmakerWithMinMaxPlayers(2,2)", GameCenterMultiplayerBinding.calls);
		GlobalVar.NowMode = 0;
		// In NowMode 0 the same button loads battle.
		next.SendMessage("OnPress", true);
		PlayerLoop.Run(1.1f);
		Assert.Equal("battle", Application.loadedLevelName);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ShortOfGoldOpensShopAndMaxLevelCloses()
	{
		Host.Start();
		UICamera cam = Cams();
		Host.Prefab("UI/ShopPanl");
		GameObject tit = Panel<TitArmyUpgrade>("UI/TitArmy");
		GlobalVar.myGold = 10;
		Make<ArmyUpBtn>("swUp", b => b.theobj = tit).SendMessage("OnClick");
		PlayerLoop.Frame();
		TitArmyUpgrade up = Open<TitArmyUpgrade>("TitArmy");
		// 10 gold cannot pay for the swordsman upgrade. The button shows BuyCoinsACN, and pressing
		// it opens the shop instead of buying.
		Assert.Equal("BuyCoinsACN", up.buybg.spriteName);
		Press(up);
		PlayerLoop.Run(1f);
		Assert.Equal("ShopPanl(Clone)", GlobalVar.shopObj.name);
		Assert.Equal(1, GlobalVar.Arm_Swordsman);
		// The panel stays open under the shop, and the level is unchanged at 1.
		Assert.False(up == null);
		// At level 10, the top of the army table, the panel shows okBtn within a second even with
		// 0 gold. Pressing it closes the panel, re-enables BaseCamera and changes nothing.
		GlobalVar.Arm_Swordsman = 10;
		ArmyManager.setValue();
		GlobalVar.myGold = 0;
		PlayerLoop.Run(1f);
		Assert.Equal("okBtn", up.buybg.spriteName);
		Press(up);
		PlayerLoop.Run(1f);
		Assert.True(up == null);
		Assert.True(cam.enabled);
		Assert.Equal(10, GlobalVar.Arm_Swordsman);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void SetMagValueAppliesSavedRowsAndSkipsLockedSkills()
	{
		Host.Reset();
		// initMag on its own starts WildAttack at level 1. The other skills unlock at rising
		// unlocklv, MagicArrow first, then Protection, then FierySouls.
		MagicManager.initMag();
		Assert.Equal(1, MagicManager.WildAttack.NowLevel);
		Assert.True(MagicManager.MagicArrow.unlocklv < MagicManager.Protection.unlocklv && MagicManager.Protection.unlocklv < MagicManager.FierySouls.unlocklv);
		// FierySouls gets no level, so its planted attack of 7 must survive setMagValue.
		MagicManager.FierySouls.attackValue = 7;
		GlobalVar.Mag_MagicArrowLevel = 4;
		MagicManager.setMagValue();
		// Each field of row 4 is copied: Attack, needMag, jingyan and needGlod, and NowLevel
		// becomes 4.
		MagicItemLeverAndGold row = MagicManager.MagicArrow.LevelAndGold[4];
		Assert.Equal(row.Attack, MagicManager.MagicArrow.attackValue);
		Assert.Equal(row.needMag, MagicManager.MagicArrow.needMag);
		Assert.Equal(row.jingyan, MagicManager.MagicArrow.jingyan);
		Assert.Equal(row.needGlod, MagicManager.MagicArrow.needGlod);
		Assert.Equal(4, MagicManager.MagicArrow.NowLevel);
		Assert.Equal(7, MagicManager.FierySouls.attackValue);
		// Prices rise with level: row 3 costs less than row 4.
		Assert.True(MagicManager.MagicArrow.LevelAndGold[3].needGlod < row.needGlod);
		// Protection has no row 11, so the lookup throws.
		GlobalVar.Mag_ProtectionLevel = 11;
		Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => MagicManager.setMagValue());
	}
}
