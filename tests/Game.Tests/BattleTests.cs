/*
 * Tests the battle scene: mode start-up, hero input, troop spending, pickups, combat, knockback,
 * healing, gates, the end of battle, and skill and spell buttons. Field builds the camera, the
 * hero and the units on inactive objects, wires their fields and activates them, just as the scene
 * and its prefabs hold them. Each test starts with Host.Start, advances PlayerLoop by frames or
 * seconds, and checks h, life values, GlobalVar counters and clones found by name. Handlers such
 * as OnPress, doDeath and WarlockAddBlood are called directly with SendMessage. Every test ends by
 * asserting that PlayerLoop recorded no errors.
 */
using UnityEngine;
using Xunit;

// The battle scene's objects as the scene and its prefabs hold them.
static class Field
{
	/// <summary>
	/// Set by each call to Scene and read afterwards by the tests and by TroopBar, so it holds the
	/// camera of the last scene built.
	/// </summary>
	public static Camera cam;

	// Assets the units load by path, the cameras, the hero and, if asked, the camera's mainScript.
	public static CharecterBaseScript Scene(bool main = false)
	{
		// Host.Prefab registers each path by its last segment, so "UI/TitWaveOver" is later found
		// as "TitWaveOver(Clone)".
		foreach (string p in new[] { "YY1", "YY2", "YY3", "YY4", "UI/blood1", "UI/blood2", "UI/LevelUp", "UI/TitWaveOver" }) Host.Prefab(p);
		GlobalVar.isopenJT = 0;
		// The camera stays inactive until its last line, so a mainScript added to it wakes with
		// every field already set.
		GameObject camGo = Host.Inactive("Main Camera");
		cam = camGo.AddComponent<Camera>();
		// The start-up test expects this y of 10.4 and the orthographic size of 6.5 to be
		// unchanged after the battle starts.
		camGo.transform.position = new Vector3(0, 10.4f, -20);
		cam.orthographicSize = 6.5f;
		Host.Make<Camera>("UICamera");
		new GameObject("UImainPanel");
		// The hero gets a range of 2.5, with life and attack given as 0. Tests that need those
		// values set AttackValue afterwards, or set GlobalVar's Leonidas values before calling
		// Scene.
		CharecterBaseScript hero = Unit(Host.Inactive("Leonidas"), "S", "HERO", 0, 0, 0, 2.5f);
		HEROScript hs = hero.gameObject.AddComponent<HEROScript>();
		// The hero's base and its HEROScript refer to each other, and both are set before the hero
		// is activated.
		hs.heroBase = hero; hs.thecamera = cam; hero.heroscript = hs;
		hero.heromagic1sprite = PlayerLoop.NewPrefab("heromagic1").AddComponent<tk2dSprite>();
		hero.heroblood = Host.Make<HeroBloodScript>("HeroBlood");
		hero.heroblood.thecam = cam; hero.heroblood.bloodBar = Host.Make<UISprite>("HeroBar");
		hero.gameObject.SetActive(true);
		if (main)
		{
			mainScript m = camGo.AddComponent<mainScript>();
			m.thplay = hero.gameObject;
			m.startobj = new GameObject("start"); m.startobj.transform.position = new Vector3(-20, 0, 0);
			m.endobj = new GameObject("end"); m.endobj.transform.position = new Vector3(60, 0, 0);
			m.itemeare = new GameObject("itemeare"); m.leftAndFoot = new GameObject("leftAndFoot");
			// An object named "Gate" exists so the start-up test can check whether the mode keeps
			// it. It is expected to be gone only in mode 0.
			new GameObject("Gate");
			m.loading = Host.Inactive("loading").AddComponent<loading>();
		}
		camGo.SetActive(true);
		return hero;
	}

	// A unit on root (an inactive scene object or a prefab): collider reaching every lane, blood bar
	// with its "Bar", item icons, guard effects; the caller activates it.
	public static CharecterBaseScript Unit(GameObject root, string zy, string ch, float x, float live, float atk, float dist)
	{
		root.transform.position = new Vector3(x, 7, 84);
		root.AddComponent<Animation>();
		root.AddComponent<AudioSource>();
		// A collider 12 tall and 400 deep, so rays along the lane meet the unit.
		root.AddComponent<BoxCollider>().size = new Vector3(1, 12, 400);
		CharecterBaseScript u = root.AddComponent<CharecterBaseScript>();
		// Speed defaults to 2. Live overrides it with its own parameter, which defaults to 0.
		u.myZY = zy; u.ChareterName = ch; u.LiveValue = live; u.AttackValue = atk; u.AttackDistance = dist; u.speed = 2;
		u.bloodBar = Child(root, "bloodBar").AddComponent<tk2dSprite>();
		Child(u.bloodBar.gameObject, "Bar").AddComponent<tk2dSprite>();
		u.itmFlurryIco = Child(root, "flurry"); u.itmSpartanSoulsIco = Child(root, "souls");
		u.heroDf0 = Child(root, "df0"); u.heroDf1 = Child(root, "df1");
		u.bloodeffect = PlayerLoop.NewPrefab("bloodeffect");
		return u;
	}

	// A scene unit, awake and started.
	public static CharecterBaseScript Live(string name, string zy, string ch, float x, float live, float atk, float dist, float speed = 0)
	{
		CharecterBaseScript u = Unit(Host.Inactive(name), zy, ch, x, live, atk, dist);
		// This override means a unit created with Live moves only when a speed is passed. For
		// example, UnitsSeekHitAndDie passes 2.
		u.speed = speed;
		u.gameObject.SetActive(true);
		return u;
	}

	// A gate under the root its gateScript shakes.
	public static CharecterBaseScript Gate(string zy, float x, float live)
	{
		// The gate hangs under its own root. When an "E" gate falls, the end-of-battle test
		// expects this root to be moved to x 20000.
		GameObject root = new GameObject(zy + "GateRoot");
		CharecterBaseScript g = Unit(Host.Inactive(zy + "Gate"), zy, "Gate", x, live, 0, 0);
		g.transform.parent = root.transform;
		g.speed = 0;
		gateScript gs = g.gameObject.AddComponent<gateScript>();
		// isS is true only for the "S" side.
		gs.isS = zy == "S";
		gs.gateboom = PlayerLoop.NewPrefab("gateboom");
		g.gameObject.SetActive(true);
		return g;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	public static T Widget<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}
}

public class BattleTests
{
	[Fact]
	public void BattleStartsEachModeWithItsWaveCameraMusicBannerAndTimer()
	{
		// Both arrays are indexed by mode. For example, mode 1 expects a "wave1000(Clone)" and the
		// banner text "Endless mode".
		string[] waves = { "wave1", "wave1000", "wave1001", "wave1002" };
		string[] banners = { "Wave 1", "Endless mode", "Adv Endless mode", "Hell Endless mode" };
		for (int mode = 0; mode <= 3; mode++)
		{
			// Every mode restarts from a reset engine, so state never carries over between
			// iterations.
			Host.Start();
			GlobalVar.NowMode = mode;
			GlobalVar.nowWave = 1;
			GlobalVar.myYinbi = 9;
			GlobalVar.myMagicValue = 5;
			foreach (string w in waves) Host.Prefab("Wave/" + w);
			// A new clip, so that Assert.Same can later confirm the music source plays exactly
			// this clip.
			GlobalVar.bgMusic.battleMusic = new AudioClip("battle");
			CharecterBaseScript hero = Field.Scene(true);
			mainScript main = (mainScript)Field.cam.GetComponent("mainScript");
			GameObject banner = Host.Inactive("NowWaveTxt");
			banner.AddComponent<NowWaveTxt>().text = Field.Widget<UILabel>(banner, "label");
			banner.SetActive(true);
			GameObject timer = Host.Inactive("timer");
			timer.AddComponent<timerScript>().tim = Field.Widget<UILabel>(timer, "label");
			timer.SetActive(true);
			// One frame lets the scene objects start. After it, silver 9 and magic 5 are expected
			// to be 0, and the item and left areas to be active in every mode except 0.
			PlayerLoop.Frame();

			Assert.NotNull(GameObject.Find(waves[mode] + "(Clone)"));
			Assert.Equal(0, GlobalVar.myYinbi);
			Assert.Equal(0f, GlobalVar.myMagicValue);
			Assert.Equal(mode != 0, GameObject.Find("Gate") != null);
			Assert.Equal(6.5f, Field.cam.orthographicSize);
			Assert.Equal(10.4f, Field.cam.transform.position.y, 3);
			Assert.Equal(mode != 0, main.itemeare.activeSelf);
			Assert.Equal(mode != 0, main.leftAndFoot.activeSelf);
			Assert.Equal(banners[mode], ((NowWaveTxt)banner.GetComponent("NowWaveTxt")).text.text);
			Assert.True(main.loading.gameObject.activeSelf);

			PlayerLoop.Run(4.5f);
			Assert.Same(GlobalVar.bgMusic.battleMusic, GlobalVar.bgMusic.audio.clip);
			Assert.True(GlobalVar.bgMusic.audio.isPlaying);
			Assert.False(main.loading.gameObject.activeSelf);
			// The camera is expected to follow the hero 2 units to its right, to one decimal.
			// Moving the hero to x 10 then moves the camera to 12.
			Assert.Equal(hero.transform.position.x + 2, Field.cam.transform.position.x, 1);
			Assert.Equal(mode != 0, timer.activeSelf);
			// The timer runs only outside mode 0. After 4.5 s of play its text is expected to read
			// 3 or 4 seconds with one tenth digit.
			if (mode != 0) Assert.Matches(@"^00:00:0[34]\.\d$", ((timerScript)timer.GetComponent("timerScript")).tim.text);

			hero.transform.position = new Vector3(10, hero.transform.position.y, hero.transform.position.z);
			PlayerLoop.Run(1f);
			Assert.Equal(12f, Field.cam.transform.position.x, 1);
			PlayerLoop.Run(5f);
			// Unity's overloaded == reports a destroyed object as null. The banner is expected to
			// be gone 10.5 s after the start.
			Assert.True(banner == null);
			Assert.Empty(PlayerLoop.Errors);
		}
	}

	[Fact]
	public void HeroWalksTowardTheTouchOrMouseAndStandsOnRelease()
	{
		Host.Start();
		CharecterBaseScript hero = Field.Scene();
		PlayerLoop.Run(0.2f);
		// The hero's screen x. A mouse 100 pixels to its right at height 320 makes it walk right
		// with h 1.
		float sx = Field.cam.WorldToScreenPoint(hero.transform.position).x;

		Input.mousePosition = new Vector3(sx + 100, 320, 0);
		Input.PressMouse(0);
		PlayerLoop.Run(0.5f);
		Assert.Equal(1, hero.h);
		Assert.True(hero.transform.position.x > 0.5f);
		Assert.Equal("HEROWalking", hero.animation.current);

		// Walking left sets h to -1 and flips the x scale to -1. Releasing the mouse sets h to 0
		// and restores the scale to 1.
		Input.mousePosition = new Vector3(sx - 100, 320, 0);
		Input.PressMouse(0);
		PlayerLoop.Frame();
		Assert.Equal(-1, hero.h);
		Assert.Equal(-1f, hero.transform.localScale.x);
		Input.ReleaseMouse(0);
		PlayerLoop.Frame();
		Assert.Equal(0, hero.h);
		Assert.Equal(1f, hero.transform.localScale.x);

		// A touch walks the same way; outside the middle band of the screen it does nothing.
		sx = Field.cam.WorldToScreenPoint(hero.transform.position).x;
		Input.mousePosition = new Vector3(sx + 100, 600, 0);
		Input.SetTouches(new Touch { phase = TouchPhase.Began });
		PlayerLoop.Frame();
		// At height 600 the touch is outside the middle band, so h stays 0. The same touch at 320
		// makes the hero walk.
		Assert.Equal(0, hero.h);
		Input.mousePosition = new Vector3(sx + 100, 320, 0);
		PlayerLoop.Frame();
		Assert.Equal(1, hero.h);
		Input.SetTouches(new Touch { phase = TouchPhase.Ended });
		PlayerLoop.Frame();
		Assert.Equal(0, hero.h);
		Input.SetTouches();
		PlayerLoop.Run(0.5f);
		Assert.Equal("HEROIdle", hero.animation.current);
		Assert.Empty(PlayerLoop.Errors);
	}

	// The troop bar as footLeftScript builds it from the An slot prefab, with the silver meter.
	static YDandRKScript TroopBar(out GameObject anC)
	{
		// The troop prefab has range 1.5 and speed 1, and the An slot prefab spawns it through its
		// Swordsman field.
		CharecterBaseScript sw = Field.Unit(PlayerLoop.NewPrefab("Swordsman"), "S", "Swordsman", 0, 0, 0, 1.5f);
		sw.speed = 1;
		GameObject an = PlayerLoop.NewPrefab("An");
		AnScript a = an.AddComponent<AnScript>();
		a.theico = Field.Widget<UISprite>(an, "ico"); a.theze = Field.Widget<UISprite>(an, "ze");
		a.ndYD = Field.Widget<UILabel>(an, "ndYD"); a.ndRK = Field.Widget<UILabel>(an, "ndRK");
		a.UIButtonColorObj = an.AddComponent<UIButtonColor>(); a.UIButtonScaleObj = an.AddComponent<UIButtonScale>();
		a.Swordsman = sw.gameObject;

		// The silver and population meter stays inactive until all its labels, bars and the up
		// button are wired. It is activated before the left foot panel.
		GameObject ydGo = Host.Inactive("YDandRK");
		YDandRKScript yds = ydGo.AddComponent<YDandRKScript>();
		yds.YDCountStr = Field.Widget<UILabel>(ydGo, "yd"); yds.YDLeverStr = Field.Widget<UILabel>(ydGo, "ydL");
		yds.RKCountStr = Field.Widget<UILabel>(ydGo, "rk"); yds.RKLeverStr = Field.Widget<UILabel>(ydGo, "rkL");
		yds.YDBar = Field.Widget<UISprite>(ydGo, "ydBar"); yds.RKBar = Field.Widget<UISprite>(ydGo, "rkBar");
		yds.YDborder = Field.Widget<UISprite>(ydGo, "ydB"); yds.RKborder = Field.Widget<UISprite>(ydGo, "rkB");
		yds.upBtn = Field.Child(ydGo, "upBtn");
		UpBtnScript up = yds.upBtn.AddComponent<UpBtnScript>();
		up.ydsc = yds;

		GameObject foot = Host.Inactive("footLeft");
		footLeftScript f = foot.AddComponent<footLeftScript>();
		f.thecam = Field.cam; f.anPrefab = an; f.yds = yds;
		f.AnC = anC = Field.Child(foot, "AnC");
		f.magicErea = Field.Child(foot, "magicErea"); f.magicErea960 = Field.Child(foot, "magicErea960");
		ydGo.SetActive(true);
		foot.SetActive(true);
		return yds;
	}

	[Fact]
	public void SilverGrowsAndATroopCostsSilverAndPopulationAndSpawns()
	{
		Host.Start();
		GlobalVar.An1 = CharecterEnum.Swordsman;
		GlobalVar.An2 = GlobalVar.An3 = GlobalVar.An4 = GlobalVar.An5 = CharecterEnum.None;
		// At level 1 of both, the expected caps are 15 population and 30 silver.
		GlobalVar.YinbiLeverBase = 1;
		GlobalVar.RenkouLever = 1;
		GlobalVar.myYinbi = 0;
		GlobalVar.myRenkou = 0;
		Field.Scene();
		GameObject anC;
		YDandRKScript yds = TroopBar(out anC);
		PlayerLoop.Frame();
		GameObject slot = null;
		// The loop keeps the last child of AnC. Since An2 to An5 are None, footLeftScript has made
		// just one slot.
		foreach (Transform t in anC.transform) slot = t.gameObject;
		AnScript a = (AnScript)slot.GetComponent("AnScript");
		Assert.Equal("IcoSwordsman", a.theico.spriteName);
		Assert.Equal("10", a.ndYD.text);
		Assert.Equal(15, GlobalVar.AllowRenkou);
		Assert.Equal(30, GlobalVar.AllowYinbi);

		// With 0 silver, this press spawns nothing.
		slot.SendMessage("OnPress", true);
		Assert.Null(GameObject.Find("Swordsman(Clone)"));
		PlayerLoop.Run(12.5f);
		// After 12.5 s, silver has grown to 11, enough for the slot's cost of 10.
		Assert.Equal(11, GlobalVar.myYinbi);
		Assert.True(a.UIButtonColorObj.isTurnable);

		slot.SendMessage("OnPress", true);
		// The cost of 10 leaves 1 silver and adds 1 to the population, shown as "1/15". With 1
		// silver the button is no longer turnable.
		Assert.Equal(1, GlobalVar.myYinbi);
		Assert.Equal(1, GlobalVar.myRenkou);
		Assert.Equal("1/15", yds.RKCountStr.text);
		Assert.False(a.UIButtonColorObj.isTurnable);
		GameObject troop = GameObject.Find("Swordsman(Clone)");
		// The troop is expected to appear at x -16, to three decimals, and to walk right with h 1
		// on layer 9.
		Assert.Equal(-16f, troop.transform.position.x, 3);
		PlayerLoop.Run(1f);
		CharecterBaseScript c = (CharecterBaseScript)troop.GetComponent("CharecterBaseScript");
		Assert.Equal(ArmyManager.Swordsman.attackValue, c.AttackValue);
		Assert.Equal(1, c.h);
		Assert.True(troop.transform.position.x > -16f);
		Assert.Equal(9, troop.layer);

		// Its death gives the population back.
		c.beAttack(100000);
		Assert.Equal(4, c.h);
		c.SendMessage("doDeath");
		Assert.Equal(0, GlobalVar.myRenkou);
		PlayerLoop.Run(3.1f);
		Assert.True(c == null);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void SilverLevelUpShowsAt80PercentAndRaisesTheCap()
	{
		Host.Start();
		Field.Scene();
		GameObject anC;
		YDandRKScript yds = TroopBar(out anC);
		PlayerLoop.Frame();
		Assert.False(yds.upBtn.activeSelf);
		// 24 silver is 80% of the cap of 30. refreshValue reads it at once and shows the up
		// button.
		GlobalVar.myYinbi = 24;
		yds.refreshValue();
		Assert.True(yds.upBtn.activeSelf);
		yds.upBtn.SendMessage("OnClick");
		// Levelling up spends all the silver, raises the level to 2 and the cap to 65, and hides
		// the button.
		Assert.Equal(0, GlobalVar.myYinbi);
		Assert.Equal(2, GlobalVar.YinbiLever);
		Assert.Equal(65, GlobalVar.AllowYinbi);
		Assert.Equal("L2", yds.YDLeverStr.text);
		Assert.False(yds.upBtn.activeSelf);
		// At the top level the label shows MAX and the button no longer follows the silver.
		GlobalVar.YinbiLever = 4;
		// getsetValue rereads the level set just above before refreshValue checks the silver
		// against it.
		yds.getsetValue();
		GlobalVar.myYinbi = 145;
		yds.refreshValue();
		Assert.Equal("MAX", yds.YDLeverStr.text);
		Assert.False(yds.upBtn.activeSelf);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ADyingEnemyDropsItsPickupAndTheHeroCollectsIt()
	{
		Host.Start();
		GlobalVar.AllowYinbi = 30;
		GlobalVar.myYinbi = 5;
		GameObject show = Host.Prefab("ydshow", typeof(yingdingShowScript));
		GameObject yd = Host.Prefab("UI/YdSprite", typeof(YdSpriteScript));
		GameObject gd = Host.Prefab("UI/goldsSprite", typeof(tk2dAnimatedSprite), typeof(goldsSpriteScript));
		foreach (GameObject p in new[] { yd, gd })
		{
			// Both pickups sit on layer 12 with lane-deep colliders and are tagged "YD" and "GD".
			p.layer = 12;
			p.AddComponent<BoxCollider>().size = new Vector3(1, 12, 400);
		}
		yd.tag = "YD"; gd.tag = "GD";
		((YdSpriteScript)yd.GetComponent("YdSpriteScript")).yd = show;
		((goldsSpriteScript)gd.GetComponent("goldsSpriteScript")).thissprie = (tk2dAnimatedSprite)gd.GetComponent("tk2dAnimatedSprite");
		GlobalVar.initsound();
		CharecterBaseScript hero = Field.Scene();
		hero.AttackValue = 1000;
		GlobalVar.YDandRKLeftVec = new GameObject("YDandRKLeft");
		new GameObject("Ydtarget");

		for (int what = 1; what <= 2; what++)
		{
			CharecterBaseScript e = Field.Live("KuLouA0", "E", "KuLouA", 1.5f, 50, 10, 1);
			// The first pass gives the enemy haswhat 1 and the second gives it 2. Each enemy dies
			// from the hero's 1000 attack, with h 4.
			e.gameObject.AddComponent<hasitemScript>().haswhat = what;
			PlayerLoop.Run(0.2f);
			hero.Attack();
			Assert.Equal(4, e.h);
			PlayerLoop.Run(0.3f);
		}
		// Between the two drops, one gold is counted. After 2 s more, silver has risen from 5 to 6
		// and both pickups are gone.
		Assert.Equal(1, GlobalVar.collectedGlodAll);
		Assert.Equal(1, GlobalVar.collectedGlod);
		PlayerLoop.Run(2f);
		Assert.Equal(6, GlobalVar.myYinbi);
		Assert.Null(GameObject.Find("YdSprite(Clone)"));
		Assert.Null(GameObject.Find("goldsSprite(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void UnitsSeekHitAndDie()
	{
		Host.Start();
		GlobalVar.LeonidasAttackValue = 60;
		GlobalVar.LeonidasLiveValue = 100;
		CharecterBaseScript hero = Field.Scene();
		// The enemy starts at x 8 with speed 2, attack 30 and range 2. After 5 s both it and the
		// hero are expected to be attacking, with h 3.
		CharecterBaseScript e = Field.Live("KuLouA0", "E", "KuLouA", 8, 50, 30, 2, 2);
		PlayerLoop.Run(5f);
		Assert.Equal(3, e.h);
		Assert.True(e.transform.position.x < 3f);
		Assert.Equal(3, hero.h);
		Assert.Equal("KuLouAAttack0", e.animation.current);

		e.Attack();
		// The hero starts with 100 life from LeonidasLiveValue. One hit of 30 should leave 70,
		// checked within ±4.
		Assert.InRange(hero.LiveValue, 66f, 74f);
		float hurt = hero.LiveValue;

		hero.Attack();
		Assert.Equal(4, e.h);
		Assert.False(e.collider.enabled);
		// A dead unit has its collider disabled and is moved to layer 0, so it stops being a
		// target.
		Assert.Equal(0, e.gameObject.layer);
		e.SendMessage("doDeath");
		PlayerLoop.Run(3.1f);
		Assert.True(e == null);
		// After the kill, the hero is expected to have regained between 6 and 12 life.
		Assert.InRange(hero.LiveValue, hurt + 6, hurt + 12);
		Assert.True(GlobalVar.isable);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void AHardBlowKnocksAUnitBackAndItSeeksAgain()
	{
		Host.Start();
		CharecterBaseScript hero = Field.Scene();
		hero.AttackValue = 1000;
		CharecterBaseScript e = Field.Live("KuLouA0", "E", "KuLouA", 1.5f, 100, 10, 1);
		PlayerLoop.Run(1.2f);
		// The enemy's life is raised only after it has woken, so the hero's 1000 blow hurts it
		// without killing it.
		e.LiveValue = 100000;
		float x = e.transform.position.x;
		hero.Attack();
		// The hard blow sets h to 6. Within 1.1 s the enemy is pushed 1.5 to the right and h has
		// changed again.
		Assert.Equal(6, e.h);
		Assert.True(e.LiveValue < 100000);
		PlayerLoop.Run(1.1f);
		Assert.Equal(x + 1.5f, e.transform.position.x, 2);
		Assert.NotEqual(6, e.h);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ABatLeavesAsASwarmOnItsFirstHitAndReturnsToBeHurt()
	{
		Host.Start();
		Host.Prefab("bianfuY", typeof(BianFuY));
		CharecterBaseScript hero = Field.Scene();
		hero.AttackValue = 100;
		// The bat is given 0 life, yet after 1.1 s it is expected to have 750.
		CharecterBaseScript bat = Field.Live("BianFu0", "E", "BianFu", 2, 0, 0, 1);
		PlayerLoop.Run(1.1f);
		Assert.Equal(750f, bat.LiveValue);
		float x = bat.transform.position.x;
		hero.Attack();
		// The first hit does no damage. Instead the bat jumps 500 to the right and a bianfuY swarm
		// appears.
		Assert.Equal(750f, bat.LiveValue);
		Assert.Equal(x + 500, bat.transform.position.x, 2);
		Assert.NotNull(GameObject.Find("bianfuY(Clone)"));
		PlayerLoop.Run(1.1f);
		Assert.Null(GameObject.Find("bianfuY(Clone)"));
		PlayerLoop.Run(2f);
		// After 3.1 s the bat is back, 2 left of where it started, with the swarm showing again.
		// Only then does a hit of 100 cost 100 ±11 life.
		Assert.Equal(x - 2, bat.transform.position.x, 2);
		Assert.NotNull(GameObject.Find("bianfuY(Clone)"));
		bat.beAttack(100);
		Assert.InRange(bat.LiveValue, 750 - 111f, 750 - 89f);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TheWarlockHealsAWoundedAllyUpToItsLife()
	{
		Host.Start();
		Field.Scene();
		GameObject ritual = Host.Prefab("heailngRitual", typeof(heailngRitualScript));
		// The Warlock stands still at -6 with range 6, and its heal ritual prefab is set before it
		// wakes.
		CharecterBaseScript w = Field.Unit(Host.Inactive("Warlock"), "S", "Warlock", -6, 100, 30, 6);
		w.otherobject = ritual;
		w.speed = 0;
		w.gameObject.SetActive(true);
		CharecterBaseScript ally = Field.Live("Swordsman", "S", "Swordsman", -3, 100, 10, 1);
		PlayerLoop.Frame();
		// The ally's life is lowered only after a frame, once it has started with 100.
		ally.LiveValue = 40;
		PlayerLoop.Run(0.7f);
		Assert.Equal(3, w.h);

		w.SendMessage("WarlockAddBlood");
		PlayerLoop.Run(1.3f);
		// Each heal adds 30. The second heal would bring 70 to 100, which the ally's life already
		// caps.
		Assert.Equal(70f, ally.LiveValue);
		w.SendMessage("WarlockAddBlood");
		PlayerLoop.Run(1.3f);
		Assert.Equal(100f, ally.LiveValue);
		PlayerLoop.Run(2.5f);
		Assert.Null(GameObject.Find("heailngRitual(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ANewGamesGateStandsAtLevelOne()
	{
		Host.Start();
		GlobalVar.NowMode = 0;
		Field.Scene();
		CharecterBaseScript gate = Field.Gate("S", -10, 0);
		PlayerLoop.Frame();
		// Given 0 life, a mode-0 gate starts at 250 after one frame.
		Assert.Equal(250f, gate.LiveValue);
	}

	[Fact]
	public void TheFallOfAGateOrOfTheHeroEndsTheBattle()
	{
		for (int c = 0; c < 3; c++)
		{
			Host.Start();
			CharecterBaseScript hero = Field.Scene();
			hero.AttackValue = 1000;
			// Case 0: the hero destroys an "E" gate. Case 1: the enemy destroys an "S" gate. Case
			// 2: there is no gate and the enemy kills the hero. All three end the battle.
			CharecterBaseScript gate = c == 0 ? Field.Gate("E", 2, 50) : c == 1 ? Field.Gate("S", -3, 0) : null;
			CharecterBaseScript e = Field.Live("KuLouA0", "E", "KuLouA", c == 1 ? -1.5f : 1.8f, 100000, 1000000, 2);
			PlayerLoop.Run(1.5f);
			if (c == 0) hero.Attack(); else e.Attack();
			Assert.False(GlobalVar.isable);
			// Only case 0 counts as a win with a destroyed gate. There the hero ends with h 5, and
			// with 4 in the other cases.
			Assert.Equal(c == 0, GlobalVar.isSwin);
			Assert.Equal(c == 0, GlobalVar.isDesGate);
			if (c == 0) Assert.Equal(20000f, gate.transform.parent.position.x);
			PlayerLoop.Run(2.9f);
			// The wave-over banner is expected between 2.9 and 3.1 s after the battle ends.
			Assert.Null(GameObject.Find("TitWaveOver(Clone)"));
			PlayerLoop.Run(0.2f);
			Assert.NotNull(GameObject.Find("TitWaveOver(Clone)"));
			Assert.Equal(c == 0 ? 5 : 4, hero.h);
			Assert.Empty(PlayerLoop.Errors);
		}
	}

	// The skill button of the magic area, for the hero.
	static MbtnScript SkillButton(MagicEnum m, CharecterBaseScript hero)
	{
		// The button stays inactive until its icon, bars and hero links are wired.
		GameObject b = Host.Inactive("mag");
		MbtnScript s = b.AddComponent<MbtnScript>();
		s.thisMagic = m;
		s.theico = Field.Widget<UISprite>(b, "ico"); s.theze = Field.Widget<UIFilledSprite>(b, "ze"); s.levelze = Field.Widget<UIFilledSprite>(b, "lv");
		s.UIButtonColorObj = b.AddComponent<UIButtonColor>(); s.UIButtonScaleObj = b.AddComponent<UIButtonScale>();
		s.heroBase = hero; s.heroScript = hero.heroscript;
		b.SetActive(true);
		return s;
	}

	[Fact]
	public void ASkillFillsCostsManaHitsAndLevelsUp()
	{
		Host.Start();
		GlobalVar.Mag_FierySoulsLevel = 1;
		GlobalVar.Mag_FierySoulsjingyan = 4;
		MagicManager.setMagValue();
		GlobalVar.AllMagicValue = 100;
		GlobalVar.myMagicValue = 0;
		GlobalVar.MagicAddBase = 30;
		Host.Prefab("magic/FierySouls", typeof(FierySoulScript));
		CharecterBaseScript hero = Field.Scene();
		CharecterBaseScript e = Field.Live("KuLouA0", "E", "KuLouA", 6, 500, 10, 1);
		magTiaoScript tiao = Host.Make<magTiaoScript>("magTiao");
		tiao.Bar1 = Host.Make<UIFilledSprite>("Bar1");
		tiao.Bar1.fillAmount = 0;
		MbtnScript btn = SkillButton(MagicEnum.FierySouls, hero);
		PlayerLoop.Run(0.5f);
		Assert.Equal("magIcoFierySouls", btn.theico.spriteName);
		Assert.False(btn.UIButtonColorObj.isTurnable);
		// This press comes with 0 magic, while the button is not turnable, so no FierySouls is
		// cast.
		btn.SendMessage("OnPress", true);

		PlayerLoop.Run(2.6f);
		Assert.Equal(100f, GlobalVar.myMagicValue);
		Assert.Equal(1f, tiao.Bar1.fillAmount, 2);
		Assert.True(btn.UIButtonColorObj.isTurnable);
		Assert.Null(GameObject.Find("FierySouls(Clone)"));
		// Magic regeneration is switched off so that the cast shows its exact cost: 100 minus the
		// cost leaves 10.
		GlobalVar.MagicAddBase = 0;
		GlobalVar.MagicAdd = 0;

		btn.SendMessage("OnPress", true);
		PlayerLoop.Run(0.3f);
		Assert.Equal(21, hero.h);
		Assert.Equal(10f, GlobalVar.myMagicValue);
		// The cast brings experience from 4 up to a level-up. The level becomes 2, experience
		// resets to 0, and the attack at level 2 is 140.
		Assert.Equal(2, GlobalVar.Mag_FierySoulsLevel);
		Assert.Equal(0, GlobalVar.Mag_FierySoulsjingyan);
		Assert.Equal(140, MagicManager.FierySouls.attackValue);
		Assert.NotNull(GameObject.Find("LevelUp(Clone)"));
		PlayerLoop.Run(0.5f);
		Assert.NotNull(GameObject.Find("FierySouls(Clone)"));
		// The enemy is expected to lose 140 ±10%, so between 126 and 154.
		Assert.InRange(e.LiveValue, 500 - 154f, 500 - 126f);
		hero.heroMagEnd();
		Assert.Equal(0, hero.h);
		PlayerLoop.Run(2.5f);
		Assert.Null(GameObject.Find("FierySouls(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TheWildAttackHitsEveryEnemyAheadAndALockedSkillNeverCasts()
	{
		Host.Start();
		GlobalVar.Mag_WildAttackLevel = 1;
		GlobalVar.Mag_WildAttackjingyan = 0;
		// Protection at level 0 is locked. Pressing it shows the lock icon and leaves magic at 50.
		GlobalVar.Mag_ProtectionLevel = 0;
		MagicManager.setMagValue();
		GlobalVar.myMagicValue = 50;
		CharecterBaseScript hero = Field.Scene();
		CharecterBaseScript a = Field.Live("KuLouA0", "E", "KuLouA", 2, 500, 10, 1);
		CharecterBaseScript b = Field.Live("KuLouA1", "E", "KuLouA", 4, 500, 10, 1);
		MbtnScript wild = SkillButton(MagicEnum.WildAttack, hero);
		MbtnScript locked = SkillButton(MagicEnum.Protection, hero);
		hero.heroscript.mag1tep960 = wild;
		PlayerLoop.Run(0.5f);
		Assert.Equal("magIcoLock", locked.theico.spriteName);
		locked.SendMessage("OnPress", true);
		Assert.Equal(50f, GlobalVar.myMagicValue);

		wild.SendMessage("OnPress", true);
		Assert.Equal(20, hero.h);
		Assert.True(GlobalVar.isdoWildAttack);
		// The hero's step handler is called directly. The cast then costs 20 magic, adds 1
		// experience, and hits both enemies ahead for 30 ±3.
		hero.SendMessage("doheromagc1_setp1");
		PlayerLoop.Run(0.2f);
		Assert.Equal(30f, GlobalVar.myMagicValue);
		Assert.Equal(1, GlobalVar.Mag_WildAttackjingyan);
		Assert.Equal(0.2f, wild.levelze.fillAmount, 3);
		Assert.InRange(a.LiveValue, 500 - 33f, 500 - 27f);
		Assert.InRange(b.LiveValue, 500 - 33f, 500 - 27f);
		Assert.Null(GameObject.Find("heromagic1(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}
	// The spell button of the hero panel, for the hero.
	static magBtnScript SpellButton(MagicEnum m, CharecterBaseScript hero)
	{
		GameObject go = Host.Inactive("magBtn" + m);
		magBtnScript btn = go.AddComponent<magBtnScript>();
		btn.Magname = m;
		btn.ze = Field.Widget<UIFilledSprite>(go, "ze");
		btn.heroBase = hero; btn.heroScript = hero.heroscript;
		go.SetActive(true);
		return btn;
	}

	[Fact]
	public void TheSpellButtonFiresAMagicArrowThatBurstsOnTheFirstEnemy()
	{
		Host.Start();
		GlobalVar.Mag_MagicArrowLevel = 1;
		MagicManager.setMagValue();
		Host.Prefab("magic/RainbowBallBase", typeof(RainbowBallBase));
		Host.Prefab("magic/RainbowExplosionBase");
		CharecterBaseScript hero = Field.Scene();
		CharecterBaseScript a = Field.Live("KuLouA0", "E", "KuLouA", 6, 500, 10, 1);
		CharecterBaseScript b = Field.Live("KuLouA1", "E", "KuLouA", 7.5f, 500, 10, 1);
		CharecterBaseScript far = Field.Live("KuLouA2", "E", "KuLouA", 14, 500, 10, 1);
		magBtnScript btn = SpellButton(MagicEnum.MagicArrow, hero);
		GameObject go = btn.gameObject;
		PlayerLoop.Run(1f);
		// A release alone at 1 s does not cast, so h stays 0.
		go.SendMessage("OnPress", false);
		Assert.Equal(0, hero.h);
		PlayerLoop.Run(4.2f);
		Assert.Equal(0f, btn.ze.fillAmount, 2);
		go.SendMessage("OnPress", true);
		go.SendMessage("OnPress", false);
		// After 4.2 s the button's fill is back to 0. A press followed by a release then casts,
		// with h 21.
		Assert.Equal(21, hero.h);
		PlayerLoop.Run(1.2f);
		Assert.NotNull(GameObject.Find("RainbowExplosionBase(Clone)"));
		Assert.InRange(a.LiveValue, 500 - 67f, 500 - 53f);
		Assert.InRange(b.LiveValue, 500 - 67f, 500 - 53f);
		// The arrow bursts at the first enemy, at x 6, and hurts both it and the one at 7.5 by 60
		// ±7. The enemy at 14 is untouched.
		Assert.Equal(500f, far.LiveValue);
		PlayerLoop.Run(1f);
		Assert.Null(GameObject.Find("RainbowBallBase(Clone)"));

		// Protection (3 s at level 1), cast again after 2 s: the second shield lasts its 3 s.
		GlobalVar.Mag_ProtectionLevel = 1;
		MagicManager.setMagValue();
		hero.heroscript.ProtectionEff = PlayerLoop.NewPrefab("Protection");
		hero.heroscript.ProtectionEff.AddComponent<tk2dAnimatedSprite>();
		GameObject shield = SpellButton(MagicEnum.Protection, hero).gameObject;
		PlayerLoop.Frame();
		// Two presses 2 s apart. At 4 s the defence is still 9999, and 3.5 s after the second
		// press it is back to 0.
		foreach (float wait in new[] { 2f, 2f }) {
			shield.SendMessage("OnPress", false);
			PlayerLoop.Run(wait);
		}
		Assert.Equal(9999f, hero.DefenseValue);
		PlayerLoop.Run(1.5f);
		Assert.Equal(0f, hero.DefenseValue);
		Assert.Empty(PlayerLoop.Errors);
	}
}
