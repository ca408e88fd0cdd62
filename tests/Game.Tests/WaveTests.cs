/*
 * Runs battle-scene behaviour on the fake host. Scene loads battle, sets the mode and wave flags,
 * registers the wave prefab, and builds an inactive main camera holding mainScript, the hero unit
 * and a loading overlay before activating it and stepping one frame. Results assembles the
 * end-of-wave panel by hand so its gold, wave, unlock and screenshot rules can be read from labels
 * and PlayerPrefs. The remaining tests cover the endless spawner, the pause screen and its three
 * buttons, tutorial steps chained through their next-step fields, the title parade and a test
 * spawner. Game time moves only through PlayerLoop.Run and Frame, so every delay is measured in
 * those seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests
{
	// The battle scene's camera with its mainScript, hero and loading overlay; mode as given.
	static mainScript Scene(int mode, int wave = 5)
	{
		Host.Start();
		Application.LoadLevel("battle");
		Lane.Marks();
		GlobalVar.NowMode = mode;
		GlobalVar.nowWave = wave;
		GlobalVar.iszhanting = false;
		GlobalVar.isable = true;
		GlobalVar.showadv = 0; // paid: the results' OK shows at once
		// Mode 0 uses the numbered wave prefab, so wave 5 gives Wave/wave5; any other mode uses
		// 999 + mode, so mode 1 gives Wave/wave1000.
		Host.Prefab("Wave/wave" + (mode == 0 ? wave : 999 + mode));
		// The camera stays inactive until every mainScript field is set, so mainScript's wake-up
		// sees them all.
		GameObject cam = Host.Inactive("Main Camera");
		cam.AddComponent<Camera>();
		mainScript m = cam.AddComponent<mainScript>();
		new GameObject("Gate");
		m.startobj = new GameObject("start");
		m.endobj = new GameObject("end");
		// end sits 60 units along x, while start stays at the origin where new objects are placed.
		m.endobj.transform.position = new Vector3(60f, 0, 0);
		m.itemeare = new GameObject("itemeare");
		m.leftAndFoot = new GameObject("leftAndFoot");
		m.thplay = Lane.Unit("Leonidas", "S", 0f).gameObject;
		m.loading = Host.Inactive("loading").AddComponent<loading>();
		cam.SetActive(true);
		// One frame lets mainScript start with this setup.
		PlayerLoop.Frame();
		return m;
	}

	// The results panel as the "UI/TitWaveOver" prefab holds it; shots hidden until shown.
	internal static TitWaveOverScript Results()
	{
		GameObject go = Host.Inactive("TitWaveOver");
		TitWaveOverScript t = go.AddComponent<TitWaveOverScript>();
		// Each field the panel script reads is a named child, and the OK button is a
		// TitWaveOverBtn whose msg points back at the panel.
		t.pn = Lane.Child(go, "pn");
		t.txt = Lane.Child(go, "txt").AddComponent<UISprite>();
		t.txtVic = Lane.Child(go, "txtVic").AddComponent<UISprite>();
		t.TxtVicCon = Lane.Child(go, "TxtVicCon").AddComponent<UISprite>();
		t.TxtVicConTal = Lane.Child(go, "TxtVicConTal").AddComponent<UISprite>();
		t.doubleBtn = Lane.Child(go, "doubleBtn").AddComponent<UISlicedSprite>();
		t.doubleBtnB = t.doubleBtn.gameObject.AddComponent<UIButton>();
		t.collectedGoldValue = Lane.Child(go, "collected").AddComponent<UILabel>();
		t.AwardsGoldstext = Lane.Child(go, "awards").AddComponent<UILabel>();
		t.ToTalGoldstext = Lane.Child(go, "total").AddComponent<UILabel>();
		t.nowv = Lane.Child(go, "nowv").AddComponent<UILabel>();
		t.desGt = Lane.Child(go, "desGt").AddComponent<UISprite>();
		t.okBtn = Lane.Child(go, "ok");
		t.okBtn.AddComponent<TitWaveOverBtn>().msg = go;
		shotScreenScript[] shots = new shotScreenScript[5];
		// The five hidden shot children, numbered 1 to 5 and each holding a UITexture, match the
		// five screenshot slots that doJT rotates through.
		for (int i = 0; i < 5; i++)
		{
			GameObject s = Lane.Child(go, "shot" + (i + 1));
			s.SetActive(false);
			s.AddComponent<UITexture>();
			shots[i] = s.AddComponent<shotScreenScript>();
			shots[i].num = i + 1;
		}
		t.shot1 = shots[0]; t.shot2 = shots[1]; t.shot3 = shots[2]; t.shot4 = shots[3]; t.shot5 = shots[4];
		// Activation comes last, so the panel computes with every field set; tests then step a
		// frame before reading labels.
		go.SetActive(true);
		return t;
	}

	[Fact]
	public void EndlessSpawnerSpawnsGroupsByTickAndAWaveEachInterval()
	{
		// Mode 1 makes Scene register Wave/wave1000.
		Scene(1);
		GameObject w = Host.Inactive("wave1000");
		Wave1000Script s = w.AddComponent<Wave1000Script>();
		s.flag = 2;
		CharecterBaseScript a = Lane.Unit("KuLouA", "E", 0, true), b = Lane.Unit("KuLouB", "E", 0, true), c = Lane.Unit("KuLouC", "E", 0, true),
			h = Lane.Unit("KuLouH", "E", 0, true), i = Lane.Unit("KuLouI", "E", 0, true), l = Lane.Unit("KuLouL", "E", 0, true);
		// Every numbered slot of a kind shares one prototype, so spawned units can be recognised
		// by their clone names.
		s.KuLouA0 = s.KuLouA1 = a;
		s.KuLouB0 = s.KuLouB1 = s.KuLouB2 = s.KuLouB3 = s.KuLouB4 = s.KuLouB5 = b;
		s.KuLouC0 = s.KuLouC1 = s.KuLouC2 = s.KuLouC3 = s.KuLouC4 = s.KuLouC5 = s.KuLouC6 = s.KuLouC7 = c;
		s.KuLouH0 = s.KuLouH1 = s.KuLouH2 = h;
		s.KuLouI0 = s.KuLouI1 = s.KuLouI2 = s.KuLouI3 = i;
		s.KuLouL0 = s.KuLouL1 = l;
		s.QiShi = Lane.Unit("QiShi", "E", 0, true);
		s.BianFu = Lane.Unit("BianFu", "E", 0, true);
		s.GuaiWu = Lane.Unit("GuaiWu", "E", 0, true);
		w.SetActive(true);
		// By 71 s the skeleton groups have spawned, some unit among them carries a hasitemScript,
		// and there is no QiShi yet. Two seconds later exactly one QiShi and one BianFu exist.
		PlayerLoop.Run(71f);
		GameObject[] early = GameObject.FindGameObjectsWithTag("PlayerE");
		Assert.DoesNotContain(early, g => g.name == "QiShi(Clone)");
		Assert.Contains(early, g => g.name == "KuLouA(Clone)");
		Assert.Contains(early, g => g.GetComponent<hasitemScript>() != null);
		PlayerLoop.Run(2f);
		GameObject[] all = GameObject.FindGameObjectsWithTag("PlayerE");
		Assert.Single(all, g => g.name == "QiShi(Clone)");
		Assert.Single(all, g => g.name == "BianFu(Clone)");
		Assert.Empty(PlayerLoop.Errors);
	}

	// The pause screen as the "zhanting" prefab holds it.
	static PauseBtnScript PauseButton()
	{
		GameObject tit = PlayerLoop.NewPrefab("Titzanting");
		GameObject pn = Lane.Child(tit, "pn");
		// Each button's flag is its child's name, which is how Pick finds it; msg points back at
		// the pause prefab.
		foreach (string f in new[] { "G", "R", "Q" })
		{
			TitzantingBtnScript b = Lane.Child(pn, f).AddComponent<TitzantingBtnScript>();
			b.flag = f;
			b.msg = tit;
		}
		tit.AddComponent<UIRoot>();
		tit.AddComponent<TitzantingScript>().pn = pn;
		PauseBtnScript p = Host.Inactive("PauseBtn").AddComponent<PauseBtnScript>();
		p.zhanting = tit;
		// PauseBtn is activated only after zhanting is set.
		p.gameObject.SetActive(true);
		return p;
	}

	static void Pick(string flag)
	{
		// FindChild looks at direct children only, so the lookup goes through pn to the button
		// named by flag.
		GameObject.Find("Titzanting(Clone)").transform.FindChild("pn").FindChild(flag).SendMessage("OnPress", true);
	}

	[Fact]
	public void PauseFreezesUntilContinueAndRestartReloadsTheBattle()
	{
		Scene(0);
		PauseBtnScript p = PauseButton();
		// After 2.1 s in battle, the press is accepted.
		PlayerLoop.Run(2.1f);
		p.SendMessage("OnPress", true);
		PlayerLoop.Run(1.1f);
		// 1.1 s after the press, timeScale is 0 and iszhanting is true.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GlobalVar.iszhanting);
		// G brings timeScale back to 1 and removes the clone. R, pressed after pausing again, sets
		// turnSense to battle with timeScale restored.
		Pick("G");
		PlayerLoop.Run(1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GlobalVar.iszhanting);
		Assert.Null(GameObject.Find("Titzanting(Clone)"));
		p.SendMessage("OnPress", true);
		PlayerLoop.Run(1.1f);
		Pick("R");
		PlayerLoop.Run(1f);
		Assert.Equal("battle", GlobalVar.turnSense);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ContinueWithinTheFirstSecondLeavesTheGameRunningAndPausable()
	{
		Scene(0);
		PauseBtnScript p = PauseButton();
		PlayerLoop.Run(2.1f);
		p.SendMessage("OnPress", true);
		PlayerLoop.Run(0.5f);
		// G pressed only 0.5 s after pausing still resumes the game, and a later press pauses it
		// again as usual.
		Pick("G");
		PlayerLoop.Run(1f);
		Assert.Equal(1f, Time.timeScale);
		p.SendMessage("OnPress", true);
		PlayerLoop.Run(1.1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GlobalVar.iszhanting);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void PauseIgnoresEarlyPressesAndQuitGoesToTheIndex()
	{
		Scene(0);
		PauseBtnScript p = PauseButton();
		// A press right at the start opens nothing; a press 5.5 s in works, and Q then leads to
		// index.
		p.SendMessage("OnPress", true);
		PlayerLoop.Run(1.5f);
		Assert.False(GlobalVar.iszhanting);
		Assert.Null(GameObject.Find("Titzanting(Clone)"));
		PlayerLoop.Run(4f);
		p.SendMessage("OnPress", true);
		PlayerLoop.Run(1.1f);
		Pick("Q");
		PlayerLoop.Run(1f);
		Assert.Equal("index", GlobalVar.turnSense);
		Assert.False(GlobalVar.iszhanting);
	}

	[Fact]
	public void WaveWonAwardsGoldWithGateBonusSavesAndGoesOn()
	{
		// Wave 5 won with the gate bonus: awards read 170 X2, which adds 340 to the total. myGold
		// of 100 is saved as 100 + collected + 340, and wave 6 is saved.
		Scene(0, 5);
		GlobalVar.isSwin = true;
		GlobalVar.isDesGate = true;
		GlobalVar.isDouble = 0;
		GlobalVar.collectedGlod = 30;
		GlobalVar.collectedGlodAll = 60;
		GlobalVar.collectedGlodCash = 1000;
		GlobalVar.myGold = 100;
		TitWaveOverScript t = Results();
		PlayerLoop.Frame();
		int collected = int.Parse(t.collectedGoldValue.text);
		// collected lands between 450 and 550 for the gold fields set above.
		Assert.InRange(collected, 450, 550);
		Assert.Equal("170 X2", t.AwardsGoldstext.text);
		Assert.Equal((collected + 340).ToString(), t.ToTalGoldstext.text);
		Assert.Equal("SPARWIN", t.txt.spriteName);
		Assert.Equal(100 + collected + 340, PlayerPrefs.GetInt("myGold"));
		Assert.Equal(6, PlayerPrefs.GetInt("nowWave"));
		// OK then leads to the upgrade scene.
		t.okBtn.SendMessage("OnClick");
		PlayerLoop.Run(1.5f);
		Assert.Equal("upgrade", GlobalVar.turnSense);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void DoublingBoughtOnThePanelIsSettledOnNext()
	{
		// On wave 8 without the gate, the panel credits 300 within one frame, taking myGold from 0
		// to 300.
		Scene(0, 8);
		GlobalVar.isSwin = true;
		GlobalVar.isDesGate = false;
		GlobalVar.isDouble = 0;
		GlobalVar.collectedGlod = 0;
		GlobalVar.myGold = 0;
		TitWaveOverScript t = Results();
		PlayerLoop.Frame();
		Assert.Equal(300, GlobalVar.myGold);
		// Doubling bought after the panel opened shows 600 within 1.1 s and disables the double
		// button; the OK click saves 600.
		GlobalVar.isDouble = 1;
		PlayerLoop.Run(1.1f);
		Assert.Equal("600", t.ToTalGoldstext.text);
		Assert.False(t.doubleBtnB.isEnabled);
		t.okBtn.SendMessage("OnClick");
		// Clearing isDouble after the click shows that the 600 was already settled by the click.
		GlobalVar.isDouble = 0;
		Assert.Equal(600, PlayerPrefs.GetInt("myGold"));
	}

	[Fact]
	public void LostWaveAwardsNothingAndStays()
	{
		Scene(0, 5);
		// A lost wave shows ZOBWIN, a total of 0, and leaves nowWave at 5.
		GlobalVar.isSwin = false;
		GlobalVar.isDesGate = false;
		GlobalVar.collectedGlod = 0;
		GlobalVar.myGold = 100;
		TitWaveOverScript t = Results();
		PlayerLoop.Frame();
		Assert.Equal("ZOBWIN", t.txt.spriteName);
		Assert.Equal("0", t.ToTalGoldstext.text);
		Assert.Equal(5, GlobalVar.nowWave);
	}

	[Fact]
	public void EndlessRunOfTenMinutesUnlocksTheNextMode()
	{
		Scene(1);
		GlobalVar.isSwin = true;
		GlobalVar.isDesGate = false;
		GlobalVar.collectedGlod = 10;
		// In endless mode with timerjishi 6000 the award is 100000, and OK saves unlockMode 2 from
		// 1.
		GlobalVar.timerjishi = 6000;
		GlobalVar.unlockMode = 1;
		TitWaveOverScript t = Results();
		PlayerLoop.Frame();
		Assert.Equal("100000", t.AwardsGoldstext.text);
		// collected lands between 600 and 790 for collectedGlod 10 in this mode.
		Assert.InRange(int.Parse(t.collectedGoldValue.text), 600, 790);
		t.okBtn.SendMessage("OnClick");
		Assert.Equal(2, PlayerPrefs.GetInt("unlockMode"));
		// At 5990 in mode 2 a new panel's OK leaves unlockMode at 2.
		GlobalVar.timerjishi = 5990;
		t = Results();
		PlayerLoop.Frame();
		GlobalVar.NowMode = 2;
		t.okBtn.SendMessage("OnClick");
		Assert.Equal(2, GlobalVar.unlockMode);
	}

	[Fact]
	public void HighlightShotsRotateAndShowOnTheResults()
	{
		Scene(0, 5);
		GlobalVar.isopenJT = 1;
		// resetJT starts the rotation fresh. Six shots then wrap to JT_now 2 with JT_count 5, and
		// the files go under persistentDataPath.
		GlobalVar.resetJT();
		for (int i = 0; i < 6; i++) GlobalVar.doJT();
		Assert.Equal(5, GlobalVar.JT_count);
		Assert.Equal(2, GlobalVar.JT_now);
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "Screenshot5.png")));
		// JT_count 3 limits the panel to shot1 to shot3. After 3 s, shot3 is visible with a loaded
		// texture and shot4 stays hidden.
		GlobalVar.JT_count = 3;
		GlobalVar.isSwin = true;
		TitWaveOverScript t = Results();
		PlayerLoop.Run(3f);
		Assert.True(t.shot3.gameObject.activeSelf);
		Assert.NotNull(((UITexture)t.shot3.GetComponent("UITexture")).mainTexture);
		Assert.False(t.shot4.gameObject.activeSelf);
		Assert.Empty(PlayerLoop.Errors);
	}

	// A tutorial step as its prefab holds it: both texts and an arrow.
	static GameObject Step<T>(string name) where T : Component
	{
		GameObject go = PlayerLoop.NewPrefab(name);
		GameObject text = Lane.Child(go, "text"), cn = Lane.Child(go, "textCN"), jt = Lane.Child(go, "jt"), jt2 = Lane.Child(go, "jt2");
		T c = go.AddComponent<T>();
		// text and textCN are required, so a step without them fails here. jt and jt2 use ?.
		// because GetField returns null when a step lacks the field.
		typeof(T).GetField("text").SetValue(c, text);
		typeof(T).GetField("textCN").SetValue(c, cn);
		typeof(T).GetField("jt")?.SetValue(c, jt);
		typeof(T).GetField("jt2")?.SetValue(c, jt2);
		return go;
	}

	[Fact]
	public void TutorialStepsFollowTheHeroAttackThenTimeThenWildAttack()
	{
		Scene(0, 1);
		// Each step holds only its successor's prefab: JC_2 through jc3, JC_3 through jc4.
		GameObject jc2 = Step<JC_2>("JC_2"), jc3 = Step<JC_3>("JC_3"), jc4 = Step<JC_4>("JC_4");
		jc2.GetComponent<JC_2>().jc3 = jc3;
		jc3.GetComponent<JC_3>().jc4 = jc4;
		// Only JC_2 is instantiated; the later steps appear through the chain.
		Object.Instantiate(jc2);
		PlayerLoop.Run(1f);
		Assert.NotNull(GameObject.Find("JC_2(Clone)"));
		((CharecterBaseScript)GameObject.Find("Leonidas").GetComponent("CharecterBaseScript")).h = 3;
		PlayerLoop.Run(0.5f);
		Assert.Null(GameObject.Find("JC_2(Clone)"));
		Assert.Equal("Main Camera", GameObject.Find("JC_3(Clone)").transform.parent.name);
		// JC_3 is gone 6 s later, and JC_4 is present within 2 s more.
		PlayerLoop.Run(6f);
		Assert.Null(GameObject.Find("JC_3(Clone)"));
		PlayerLoop.Run(2f);
		Assert.NotNull(GameObject.Find("JC_4(Clone)"));
		// Raising Mag_WildAttackjingyan by one removes JC_4 within 0.1 s.
		GlobalVar.Mag_WildAttackjingyan++;
		PlayerLoop.Run(0.1f);
		Assert.Null(GameObject.Find("JC_4(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TitleParadeUnitsCrossTheScreenAndGo()
	{
		Host.Start();
		Lane.Marks();
		GlobalVar.NowMode = 0;
		GlobalVar.isable = true;
		new GameObject("Main Camera");
		CreatPlayer cp = Host.Inactive("CreatPlayer").AddComponent<CreatPlayer>();
		CharecterBaseScript unit = Lane.Unit("Swordsman", "S", 0, true);
		unit.speed = 10f;
		// All nine slots share one fast Swordsman, so every clone is named Swordsman(Clone).
		cp.s1 = cp.s2 = cp.s3 = cp.s4 = cp.s5 = cp.s6 = cp.s7 = cp.s8 = cp.s9 = unit.gameObject;
		cp.gameObject.SetActive(true);
		PlayerLoop.Frame();
		GameObject first = GameObject.Find("Swordsman(Clone)");
		Assert.NotNull(first.GetComponent("destroyPlayer"));
		// Each clone carries destroyPlayer. By 5 s at speed 10 the first clone is destroyed, while
		// newer ones are still present.
		PlayerLoop.Run(5f);
		Assert.True(first == null);
		Assert.NotNull(GameObject.Find("Swordsman(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TestSpawnerKeepsItsSideUnderTheLimit()
	{
		Host.Start();
		Lane.Marks();
		GlobalVar.NowMode = 0;
		GlobalVar.isable = true;
		Test_CreatE t = Host.Inactive("Test_CreatE").AddComponent<Test_CreatE>();
		t.allcount = 3;
		// The foe prototype has an empty side string, yet every spawned PlayerE ends with myZY E.
		t.knightE = t.knightE1 = t.knightE2 = t.knightE3 = t.knightE4 = Lane.Unit("KuLouA", "", 0, true).gameObject;
		t.knightArmored_Swordsman = t.knightRoyal_Guards = Lane.Unit("Swordsman", "S", 0, true).gameObject;
		// The prototype is tagged Player, so its clones count on that side.
		t.knightArmored_Swordsman.tag = "Player";
		t.gameObject.SetActive(true);
		// After 12 s the Player side holds 3 or 4 objects with allcount 3.
		PlayerLoop.Run(12f);
		GameObject[] side = GameObject.FindGameObjectsWithTag("Player");
		Assert.InRange(side.Length, 3, 4);
		int foes = GameObject.FindGameObjectsWithTag("PlayerE").Length;
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("PlayerE")) Assert.Equal("E", g.GetComponent<CharecterBaseScript>().myZY);
		// While the side stays full, no new foes appear over 3 s; once the side is destroyed, more
		// foes spawn.
		PlayerLoop.Run(3f);
		Assert.Equal(foes, GameObject.FindGameObjectsWithTag("PlayerE").Length);
		foreach (GameObject g in side) Object.Destroy(g);
		PlayerLoop.Run(3f);
		Assert.True(GameObject.FindGameObjectsWithTag("PlayerE").Length > foes);
	}
}
