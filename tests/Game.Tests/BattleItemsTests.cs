/*
 * Tests the battle's item slots from the press to the result. Each test builds a hero and lane
 * units through Lane and registers the item prefabs at their Resources paths. It then wires
 * ShowItems slots on inactive objects, presses them with OnPress messages and advances PlayerLoop
 * before checking stock counts, PlayerPrefs, unit stats, magic and the standby line. Battle sets
 * the GlobalVar flags before any unit wakes, so it has to run before Lane.Unit and Slot. The PvP
 * test sets its own mode and side and reads the messages recorded by GameCenterMultiplayerBinding.
 */
using UnityEngine;
using prime31;
using Xunit;

// The battle field as the battle scene and the unit prefabs hold it, for the item, wave and
// results tests.
static class Lane
{
	// A unit as its prefab holds it: animation, a collider deep and tall enough to meet the lane's
	// rays, the blood bar with its "Bar", the item icons. prefab: an asset for Instantiate.
	public static CharecterBaseScript Unit(string name, string zy, float x, bool prefab = false, float live = 1000f)
	{
		// A prefab object is only copied by Instantiate and is never activated here. A scene
		// object starts inactive so that every field below is set before it wakes at the final
		// SetActive.
		GameObject go = prefab ? PlayerLoop.NewPrefab(name) : Host.Inactive(name);
		go.transform.position = new Vector3(x, 7f, 0);
		GameObject bar = Child(go, "bloodBar"), f = Child(go, "FlurryIco"), s = Child(go, "SpartanSoulsIco");
		Child(bar, "Bar").AddComponent<tk2dSprite>();
		go.AddComponent<Animation>();
		go.AddComponent<BoxCollider>().size = new Vector3(1f, 10f, 400f);
		CharecterBaseScript c = go.AddComponent<CharecterBaseScript>();
		// Any name starting with "Leonidas", including "LeonidasE" in the PvP test, gets the
		// character name "HERO". Every other unit keeps its own name.
		c.ChareterName = name.StartsWith("Leonidas") ? "HERO" : name;
		c.myZY = zy;
		c.LiveValue = live;
		c.AttackValue = 10f;
		c.AttackDistance = 1.5f;
		c.speed = 1f;
		c.bloodBar = bar.AddComponent<tk2dSprite>();
		c.itmFlurryIco = f;
		c.itmSpartanSoulsIco = s;
		if (!prefab) go.SetActive(true);
		return c;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// The marks a unit carries, as the scene's assets.
	public static void Marks()
	{
		// Host.Prefab registers each mark at its bare name, with no components.
		foreach (string m in new[] { "YY1", "YY2", "YY3", "YY4" }) Host.Prefab(m);
	}
}

public class BattleItemsTests
{
	// The item prefabs at the paths the slot loads them from.
	static void ItemPrefabs()
	{
		// Host.Prefab names the object after the last path segment, so tests find its copies as
		// "Boulder(Clone)".
		Host.Prefab("item/Boulder", typeof(Boulder));
		Host.Prefab("item/pentagramRitual", typeof(FurryScript));
		Host.Prefab("item/SpartanSouls", typeof(SpartanSoulsScript));
		// Only the standby prefab gets a collider, 0.2 wide, with the same 10 by 400 face as the
		// units' colliders.
		Host.Prefab("item/StandByPrefab", typeof(AudioSource), typeof(StandByPrefab)).AddComponent<BoxCollider>().size = new Vector3(0.2f, 10f, 400f);
	}

	// An item slot of the battle's item area, as the scene holds it.
	static ShowItems Slot(ItemEnum item)
	{
		// The slot root stays inactive while ShowItems gets its cnt, bg and pvpmax widgets, and is
		// activated only after they are all set.
		GameObject slot = Host.Inactive("slot" + item);
		GameObject go = Lane.Child(slot, "item");
		ShowItems s = go.AddComponent<ShowItems>();
		s.thisitem = item;
		s.cnt = Lane.Child(go, "cnt").AddComponent<UILabel>();
		s.bg = Lane.Child(go, "bg").AddComponent<UISlicedSprite>();
		s.pvpmax = Lane.Child(go, "pvpmax").AddComponent<UISprite>();
		slot.SetActive(true);
		return s;
	}

	static void Press(Component c)
	{
		c.SendMessage("OnPress", true);
		// Half a second of play after each press lets the item's effect and any spawned object
		// settle before the asserts.
		PlayerLoop.Run(0.5f);
	}

	static CharecterBaseScript Battle()
	{
		// Each test starts from a reset engine, empty PlayerPrefs and new-game GlobalVar values,
		// so the flags below override only those values.
		Host.Start();
		Lane.Marks();
		ItemPrefabs();
		GlobalVar.iszhanting = false;
		GlobalVar.isable = true;
		GlobalVar.NowMode = 0;
		GlobalVar.nowWave = 5;
		return Lane.Unit("Leonidas", "S", 0f);
	}

	[Fact]
	public void PressedSlotsSpendStockAndUseEachItem()
	{
		Battle();
		CharecterBaseScript ally = Lane.Unit("Swordsman", "S", -3f);
		// The foe gets 100000 life so the boulder cannot kill it and its loss can be measured.
		CharecterBaseScript foe = Lane.Unit("KuLouA", "E", 30f, false, 100000f);
		// A chained assignment gives all five item stocks a count of 2.
		GlobalVar.Itm_BoulderCount = GlobalVar.Itm_FlurryCount = GlobalVar.Itm_SpartanSoulsCount = GlobalVar.Itm_StandbyCount = GlobalVar.Itm_MysteryWaterCount = 2;
		GlobalVar.myMagicValue = 10;
		GlobalVar.AllMagicValue = 200;
		ShowItems boulder = Slot(ItemEnum.iBoulder), flurry = Slot(ItemEnum.iFlurry), souls = Slot(ItemEnum.iSpartanSouls), standby = Slot(ItemEnum.iStandby), water = Slot(ItemEnum.iMysteryWater);
		PlayerLoop.Run(0.5f);
		// The base attack is read before any item is used, so the Spartan Souls multiplier is
		// checked against the unboosted value.
		float allyAttack = ally.AttackValue;

		Press(boulder);
		PlayerLoop.Run(4f);
		Assert.Equal("1", boulder.cnt.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Itm_BoulderCount"));
		// The boulder's damage is expected within ±10% of its attackValue. For example, an
		// attackValue of 100 leaves the foe with between 99890 and 99910 life.
		Assert.InRange(foe.LiveValue, 100000f - ItemManager.iBoulder.attackValue * 1.1f, 100000f - ItemManager.iBoulder.attackValue * 0.9f);

		Press(flurry);
		Assert.True(ally.itmFlurryIco.activeSelf);
		// Flurry is expected to set the ally's speed to its attackValue, not to add to it.
		Assert.Equal(ItemManager.iFlurry.attackValue, ally.speed);

		Press(souls);
		Assert.True(ally.itmSpartanSoulsIco.activeSelf);
		Assert.Equal(allyAttack * ItemManager.iSpartanSouls.attackValue, ally.AttackValue);

		Press(water);
		// With AllMagicValue at 200, adding the water's attackValue to the magic of 10 stays below
		// the cap.
		Assert.Equal(10 + ItemManager.iMysteryWater.attackValue, GlobalVar.myMagicValue);

		Press(standby);
		Assert.True(GlobalVar.StandbyFlag);
		Assert.Single(GameObject.FindGameObjectsWithTag("Standby"));
		// The second press on standby removes the placed line instead of placing another. Only the
		// first press spends stock, taking it from 2 to 1, both in GlobalVar and in PlayerPrefs.
		Press(standby);
		Assert.False(GlobalVar.StandbyFlag);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Standby"));
		Assert.Equal(1, GlobalVar.Itm_StandbyCount);
		Assert.Equal(1, PlayerPrefs.GetInt("Itm_StandbyCount"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void InPvpTheEsideUsesComeFromItsEndAndAreSentToThePeer()
	{
		// The scene is built by hand instead of through Battle, because NowMode -1, side "E" and a
		// PvP object must all be in place before the units and slots wake.
		Host.Start();
		Lane.Marks();
		ItemPrefabs();
		new GameObject("PvP").AddComponent<PvP>();
		GlobalVar.iszhanting = false;
		GlobalVar.NowMode = -1;
		GlobalVar.myZY = "E";
		Lane.Unit("LeonidasE", "E", 40f);
		GlobalVar.Itm_BoulderCount = GlobalVar.Itm_StandbyCount = 1;
		ShowItems boulder = Slot(ItemEnum.iBoulder), standby = Slot(ItemEnum.iStandby);
		PlayerLoop.Run(0.5f);

		Press(boulder);
		Boulder rock = (Boulder)GameObject.Find("Boulder(Clone)").GetComponent("Boulder");
		Assert.False(rock.isS);
		// A boulder used from the "E" side is expected mirrored, with an x scale of -1, and placed
		// between x 60 and 70.
		Assert.Equal(-1f, rock.transform.localScale.x);
		Assert.InRange(rock.transform.position.x, 60f, 70f);
		Press(standby);
		Assert.True(GlobalVar.StandbyFlag);
		Assert.False(((StandByPrefab)GameObject.FindGameObjectsWithTag("Standby")[0].GetComponent("StandByPrefab")).isS);
		Press(standby);
		Assert.False(GlobalVar.StandbyFlag);
		// Only the item and standby messages sent to the peer are kept, in order: the item use,
		// the placement as name#x, and the cancel with the name. "revOStandbycel" also starts with
		// "revOStandby", so the filter keeps it.
		Assert.Equal(new[] { "revOItm iBoulder", "revOStandby LeonidasE#40", "revOStandbycel LeonidasE" },
			GameCenterMultiplayerBinding.messages.ConvertAll(m => m.methodName + " " + m.param).FindAll(m => m.StartsWith("revOItm") || m.StartsWith("revOStandby")));
	}

	[Fact]
	public void StandbyLineHaltsOwnUnitsUntilPressedAgain()
	{
		Battle();
		CharecterBaseScript ally = Lane.Unit("Swordsman", "S", -4f);
		GlobalVar.Itm_StandbyCount = 1;
		ShowItems standby = Slot(ItemEnum.iStandby);
		Press(standby);
		PlayerLoop.Run(5f);
		// While the line stands, the ally's h is expected to be 0. After the second press it is
		// expected to be 1 and the ally moves right again.
		Assert.Equal(0, ally.h);
		// Halted within its standby distance of the line, checked every 0.2 to 0.6 s on the way.
		float halted = ally.transform.position.x;
		Assert.InRange(halted, -2.2f, -1.3f);
		Press(standby);
		PlayerLoop.Run(1f);
		Assert.Equal(1, ally.h);
		Assert.True(ally.transform.position.x > halted);
	}

	[Fact]
	public void WaterStopsAtFullMagicAndEmptyOrPausedSlotsDoNothing()
	{
		Battle();
		GlobalVar.AllMagicValue = 100;
		GlobalVar.myMagicValue = 90;
		GlobalVar.Itm_MysteryWaterCount = 1;
		GlobalVar.Itm_BoulderCount = 0;
		GlobalVar.Itm_SpartanSoulsCount = 1;
		ShowItems water = Slot(ItemEnum.iMysteryWater), boulder = Slot(ItemEnum.iBoulder), souls = Slot(ItemEnum.iSpartanSouls);
		Press(water);
		// Magic starts at 90 of 100, so the water's addition is cut off at 100. A second press at
		// full magic leaves it at 100.
		Assert.Equal(100f, GlobalVar.myMagicValue);
		Press(water);
		Assert.Equal(100f, GlobalVar.myMagicValue);
		// With a boulder stock of 0, the press spawns no boulder.
		Press(boulder);
		Assert.Null(GameObject.Find("Boulder(Clone)"));
		// While iszhanting is true, the press is ignored and the stock stays at 1. The flag is
		// cleared again before the asserts.
		GlobalVar.iszhanting = true;
		Press(souls);
		GlobalVar.iszhanting = false;
		Assert.Equal(1, GlobalVar.Itm_SpartanSoulsCount);
		Assert.Null(GameObject.Find("SpartanSouls(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}
}
