/*
 * Plays a PvP match from one end while the test acts as the peer. The test raises matchmaking
 * events through GameCenterMultiplayerManager and delivers the peer's messages with Peer. Sent
 * reads back what this side sent through GameCenterMultiplayerBinding. ItemScreen builds the
 * screen that waits for a match, PvpScene builds the battle scene, and Battle runs the ready
 * handshake so a test starts mid-battle. GlobalVar and PvP's static fields (heartflag, the O
 * stats, ChatManage) persist across objects, so tests set them before building a scene, and
 * PlayerLoop time drives the timeouts and heartbeats.
 */
using System.Globalization;
using System.Linq;
using prime31;
using UnityEngine;
using Xunit;

// The PvP match through the GameCenter stand-in; the test plays the peer.
public class PvPTests
{
	// The item screen in PvP mode, with its PvP object waiting for a match.
	static buyitemsScript ItemScreen(out GameObject waitting)
	{
		// PvP is mode -1; upgrade is where the cancel paths are expected to return.
		GlobalVar.NowMode = -1;
		GlobalVar.turnSense = "upgrade";
		// buyitems and pvpObject are wired while inactive, then activated, so their start-up sees
		// items and waitting.
		GameObject screen = Host.Inactive("buyitems");
		buyitemsScript items = screen.AddComponent<buyitemsScript>();
		items.top = new GameObject("top");
		items.left = new GameObject("left");
		items.foot = new GameObject("foot");
		items.right = new GameObject("right");
		items.nowW = Host.Make<UILabel>("nowW");
		// zebg carries an AlphaST; the cancel test checks that its sprite's alpha ends at 0.
		items.zebg = Host.Make<UISprite>("zebg").gameObject.AddComponent<AlphaST>();
		screen.SetActive(true);
		waitting = new GameObject("waitting");
		GameObject p = Host.Inactive("pvpObject");
		PvP pvp = p.AddComponent<PvP>();
		pvp.buyitem = items;
		pvp.waitting = waitting;
		p.SetActive(true);
		PlayerLoop.Frame();
		return items;
	}

	// A unit as its prefab holds it: animation, blood bar with its "Bar", item icons.
	static GameObject Unit(GameObject go, string kind, string zy)
	{
		// Children are named bloodBar, Bar, flurryIco and soulsIco, as a unit prefab holds them.
		GameObject bar = new GameObject("bloodBar");
		bar.transform.parent = go.transform;
		GameObject fill = new GameObject("Bar");
		fill.transform.parent = bar.transform;
		GameObject ico1 = new GameObject("flurryIco");
		ico1.transform.parent = go.transform;
		GameObject ico2 = new GameObject("soulsIco");
		ico2.transform.parent = go.transform;
		fill.AddComponent<tk2dSprite>();
		go.AddComponent<Animation>();
		// ChareterName gives the unit's kind and myZY its side, S or E.
		CharecterBaseScript c = go.AddComponent<CharecterBaseScript>();
		c.ChareterName = kind;
		c.myZY = zy;
		c.bloodBar = bar.AddComponent<tk2dSprite>();
		c.itmFlurryIco = ico1;
		c.itmSpartanSoulsIco = ico2;
		return go;
	}

	// The pvp scene: both heroes, both gates, the PvP object and the camera (found by name).
	static PvP PvpScene()
	{
		// The YY1 to YY4 prefabs and the results panel are registered for the scene to load.
		foreach (string y in new[] { "YY1", "YY2", "YY3", "YY4" }) Host.Prefab(y);
		Host.Prefab("UI/TitWaveOver");
		// Index 0 and 1 are the S and E heroes, 2 and 3 the S and E gates; the tests reach them by
		// these names.
		GameObject[] parts = {
			Unit(Host.Inactive("Leonidas"), "HERO", "S"), Unit(Host.Inactive("LeonidasE"), "HERO", "E"),
			Unit(Host.Inactive("SgateLive"), "Gate", "S"), Unit(Host.Inactive("EgateLive"), "Gate", "E") };
		GameObject p = Host.Inactive("pvpObject");
		PvP pvp = p.AddComponent<PvP>();
		pvp.waitting = new GameObject("waitting");
		// The Swordsman prefab, given a unit's parts, is assigned for troops the peer sends.
		pvp.Swordsman = Unit(PlayerLoop.NewPrefab("Swordsman"), "Swordsman", "S");
		GameObject cam = Host.Inactive("Main Camera");
		cam.AddComponent<Camera>();
		mainScript main = cam.AddComponent<mainScript>();
		main.startobj = new GameObject("start");
		main.endobj = new GameObject("end");
		main.itemeare = new GameObject("items");
		main.leftAndFoot = new GameObject("leftAndFoot");
		main.loading = Host.Make<loading>("loading");
		main.thplay = parts[0];
		// Loopback as the ping host in both language variants, which the heartbeat test's silence
		// after 50 beats relies on.
		main.pingHost = main.pingHostChinese = "127.0.0.1";
		GameObject shield = PlayerLoop.NewPrefab("Protection");
		shield.AddComponent<tk2dAnimatedSprite>();
		// Both heroes share the camera and the shield effect; isE marks the second hero as side E.
		foreach (GameObject h in new[] { parts[0], parts[1] }) {
			HEROScript hero = h.AddComponent<HEROScript>();
			hero.heroBase = h.GetComponent<CharecterBaseScript>();
			hero.isE = h == parts[1];
			hero.thecamera = cam.GetComponent<Camera>();
			hero.pvpjiantou = new GameObject("arrow");
			hero.ProtectionEff = shield;
		}
		// The units come alive before the PvP object and the camera, and one frame then runs their
		// start-up.
		foreach (GameObject g in parts) g.SetActive(true);
		p.SetActive(true);
		cam.SetActive(true);
		PlayerLoop.Frame();
		return pvp;
	}

	// A message from the peer, as the plugin delivers it.
	static void Peer(string method, string param = null)
	{
		GameCenterMultiplayerManager.receiveMessage("PvP", method, param);
	}

	/// <summary>
	/// The newest message of that method this side has sent, or null if there is none.
	/// </summary>
	static GameCenterMultiplayerBinding.Message Sent(string method)
	{
		return GameCenterMultiplayerBinding.messages.LastOrDefault(m => m.methodName == method);
	}

	// The peer's initSide string: its draw and its levels, as initSide builds it.
	static string PeerSide(float draw, int leo = 1, int wild = 1, int arrow = 0, int sword = 1, float gate = 1000)
	{
		// Fields are joined with #: draw, hero level, gate, wild, arrow, three zeros, swordsman
		// level, then fixed values. PeerSide(2.5f, leo: 4, gate: 1500) starts
		// "2.5#4#1500#1#0#0#0#0#1#"; the draw uses the invariant culture, so it carries a decimal
		// point.
		return draw.ToString(CultureInfo.InvariantCulture) + "#" + leo + "#" + gate + "#" + wild + "#" + arrow + "#0#0#0#" + sword + "#1#1#1#1#1#1#1#1#0#0#1#1";
	}

	// Battle started in the pvp scene for side zy, by the ready handshake that side receives.
	static PvP Battle(string zy, bool drawn = false)
	{
		GlobalVar.NowMode = -1;
		GlobalVar.myZY = zy;
		GlobalVar.turnSense = "pvp";
		if (!drawn) { // the opponent's stats, as initSide_rev leaves them
			PvP.OLeonidasLiveValue = new Leonidas(1).LeonidasLiveValue;
			PvP.OCastleGate = 1000;
		}
		PvP.heartflag = 0; // a fresh start's (the type initializer doesn't reset it)
		PvP pvp = PvpScene();
		// S sends playready_callback at start, gets the peer's playreadyO_callback and sends
		// playreadyO_Strat; E receives the mirror of that. Either way the battle runs at time
		// scale 1 with the waiting cover hidden.
		if (zy == "S") {
			Assert.NotNull(Sent("playready_callback"));
			Peer("playreadyO_callback");
			Assert.NotNull(Sent("playreadyO_Strat"));
		} else {
			Peer("playready_callback");
			Assert.NotNull(Sent("playreadyO_callback"));
			Peer("playreadyO_Strat");
		}
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pvp.waitting.activeSelf);
		return pvp;
	}

	[Fact]
	public void MatchFromFoundToResult()
	{
		Host.Start();
		GameObject waitting;
		ItemScreen(out waitting);
		// A found match shows the cover and sends initSide_rev with this side's draw first and its
		// hero level second.
		GameCenterMultiplayerManager.raiseMatchmakerFoundMatch(2);
		Assert.True(waitting.activeSelf);
		string[] mine = Sent("initSide_rev").param.Split('#');
		Assert.Equal(GlobalVar.LeonidasLevel.ToString(), mine[1]);
		float myDraw = float.Parse(mine[0]);

		// The peer drew more: this side is S.
		Peer("initSide_rev", PeerSide(myDraw + 1, leo: 4, gate: 1500));
		Assert.Equal("S", GlobalVar.myZY);
		// initready carries this side's draw; the peer's reply with its own draw must load the pvp
		// level within 120 frames.
		Assert.Equal(myDraw.ToString(), Sent("initready").param);
		Peer("initready", (myDraw + 1).ToString());
		for (int i = 0; i < 120 && Application.loadedLevelName != "pvp"; i++) PlayerLoop.Frame();
		Assert.Equal("pvp", Application.loadedLevelName);

		Social.signInAllowed = true;
		// Signing in first lets the match count reach grp.pvptimes later.
		Social.localUser.Authenticate(null);
		// drawn true keeps the opponent stats from the peer's initSide_rev: a level-4 hero's life
		// and a gate of 1500.
		Battle("S", true);
		Assert.Same(GameObject.Find("LeonidasE").GetComponent<CharecterBaseScript>(), PvP.HeroOther);
		Assert.Equal(new Leonidas(4).LeonidasLiveValue, PvP.HeroOther.LiveValue);
		Assert.Equal(1500f, PvP.ChatManage["EgateLive"].LiveValue);
		// This side's gate takes CastleGate.attackValue as its life.
		Assert.Equal(CastleManager.CastleGate.attackValue, PvP.ChatManage["SgateLive"].LiveValue);
		// Ten seconds of play send a revOheart.
		PlayerLoop.Run(10f);
		Assert.NotNull(Sent("revOheart"));
		Assert.Contains(new System.Collections.Generic.KeyValuePair<string, long>("grp.pvptimes", 1), Social.reports);

		// My hero walks: the peer is told; the peer's hero walks here.
		Input.mousePosition = new Vector3(Screen.width - 10, Screen.height / 2, 0);
		Input.PressMouse(0);
		PlayerLoop.Frame();
		Assert.Equal("GO#1", Sent("revHeroOther").param);
		Peer("revHeroOther", "GO#-1");
		Assert.Equal(-1, PvP.HeroOther.h);
		Assert.Equal(-1f, PvP.HeroOther.transform.localScale.x);

		// The peer's gate falls: this side (S) wins.
		Peer("revOdeath", "1");
		Assert.False(GlobalVar.isable);
		Assert.True(GlobalVar.isSwin);
		Assert.True(GlobalVar.isDesGate);
		// 3.1 s after the gate falls, the results panel is up.
		PlayerLoop.Run(3.1f);
		Assert.NotNull(GameObject.Find("TitWaveOver(Clone)"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void SidesAreDrawnAndTheOpponentsStatsComeFromItsLevels()
	{
		// Here numbers are written with a decimal comma; the peer's are not.
		CultureInfo was = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		// A larger peer draw makes this side S with PvPNoNow 0; a smaller one makes it E with
		// 1000000, matching the troop ids 1 and 1000001 used in revOArm.
		foreach (bool peerLarger in new[] { true, false }) {
			Host.Start();
			GameObject waitting;
			ItemScreen(out waitting);
			GameCenterMultiplayerManager.raisePlayerConnected("peer");
			// Parsed with the invariant culture because the draw is sent with a decimal point
			// while de-DE is current.
			float myDraw = float.Parse(Sent("initSide_rev").param.Split('#')[0], CultureInfo.InvariantCulture);
			Peer("initSide_rev", PeerSide(peerLarger ? myDraw + 0.5f : myDraw - 0.05f, leo: 6, wild: 3, arrow: 2, sword: 5, gate: 2400));
			Assert.Equal(peerLarger ? "S" : "E", GlobalVar.myZY);
			Assert.Equal(peerLarger ? 0 : 1000000, PvP.PvPNoNow);
		}
		// The stats left by the second pass come from that peer's levels: hero 6, wild 3, arrow 2,
		// sword 5, gate 2400.
		Leonidas leo = new Leonidas(6);
		Assert.Equal(leo.LeonidasLiveValue, PvP.OLeonidasLiveValue);
		Assert.Equal(leo.LeonidasAttackValue, PvP.OLeonidasAttackValue);
		Assert.Equal(leo.LeonidasDefenseValue, PvP.OLeonidasDefenseValue);
		Assert.Equal(MagicManager.WildAttack.LevelAndGold[3].Attack, PvP.OWildAttack);
		Assert.Equal(MagicManager.MagicArrow.LevelAndGold[2].Attack, PvP.OMagicArrow);
		Assert.Equal(0f, PvP.OFierySouls);
		Assert.Equal(5, PvP.OSwordsmanL);
		Assert.Equal(2400f, PvP.OCastleGate);
		Assert.Empty(PlayerLoop.Errors);
		CultureInfo.CurrentCulture = was;
	}

	[Fact]
	public void MirroredTroopLandsOnTheOpponentsSideWithItsLevel()
	{
		foreach (string zy in new[] { "E", "S" }) {
			Host.Start();
			// The opponent's swordsman level, which Battle keeps because it only resets the hero
			// and gate.
			PvP.OSwordsmanL = 4;
			Battle(zy);
			// revOArm is kind#id#x; the troop lands on the opponent's side at x -16 (S) or 68 (E),
			// not at the sent 7.5.
			Peer("revOArm", "Swordsman#" + (zy == "E" ? "1" : "1000001") + "#7.5");
			PlayerLoop.Frame();
			CharecterBaseScript troop = PvP.ChatManage[zy == "E" ? "1" : "1000001"];
			Assert.Equal(zy == "E" ? "S" : "E", troop.myZY);
			Assert.Equal(zy == "E" ? -16f : 68f, troop.transform.position.x);
			Assert.Equal(ArmyManager.Swordsman.LevelAndGold[4].Attack, troop.AttackValue);
			Assert.Equal(ArmyManager.Swordsman.LevelAndGold[4].Live, troop.LiveValue);
			Assert.NotEqual(ArmyManager.Swordsman.LevelAndGold[1].Live, troop.LiveValue);
			// An opponent troop's death leaves this side's myRenkou at 3.
			GlobalVar.myRenkou = 3;
			troop.Renkou = 2;
			troop.StartCoroutine(troop.doDeath());
			Assert.Equal(3, GlobalVar.myRenkou);
			Assert.Empty(PlayerLoop.Errors);
		}
	}

	[Fact]
	public void AsSideETheOpponentsProtectionShieldsTheOpponentsHero()
	{
		Host.Start();
		PvP.OProtection = 5;
		Battle("E");
		// As E the opponent is S, so Leonidas is the shielded hero. The first cast covers 0 to 5 s
		// and the second 3 to 8 s; the check at 6 s passes only if the second cast keeps its own
		// duration.
		Peer("revOMag", "Protection");
		PlayerLoop.Run(3f);
		Peer("revOMag", "Protection"); // again: its shield lasts its own 5 s
		PlayerLoop.Run(3f);
		Assert.Equal(9999f, PvP.ChatManage["Leonidas"].DefenseValue);
		Assert.NotEqual(9999f, PvP.ChatManage["LeonidasE"].DefenseValue);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void HeartbeatSilenceEndsTheMatchAsALoss()
	{
		// Early silence, then silence after more than 50 beats (decided by the ping).
		foreach (int beats in new[] { 0, 55 }) {
			Host.Start();
			Battle("E");
			// Past 8.6 s of battle; with beats 0 none come, with 55 one arrives each second.
			PlayerLoop.Run(8.6f);
			for (int i = 0; i < beats; i++) {
				PlayerLoop.Run(1f);
				Peer("revOheart");
			}
			Assert.True(GlobalVar.isable);
			// 19 more silent seconds end the match: isable off, S wins, a disconnect alert,
			// disconnectFromMatch and the results panel.
			PlayerLoop.Run(19f);
			Assert.False(GlobalVar.isable);
			Assert.True(GlobalVar.isSwin); // S, the peer, wins
			Assert.Equal("You disconnected!", EtceteraManager.alerts.Last().message);
			Assert.Contains("disconnectFromMatch()", GameCenterMultiplayerBinding.calls);
			Assert.NotNull(GameObject.Find("TitWaveOver(Clone)"));
			Assert.Empty(PlayerLoop.Errors);
		}
	}

	[Fact]
	public void AfterATimeoutTheNextMatchFoundStartsAfresh()
	{
		Host.Start();
		GameObject waitting;
		ItemScreen(out waitting);
		GameCenterMultiplayerManager.raiseMatchmakerFoundMatch(2);
		// 39 s without a finished handshake hides the cover and stops further initSide_rev.
		PlayerLoop.Run(39f);
		Assert.False(waitting.activeSelf);
		int sent = GameCenterMultiplayerBinding.messages.Count(m => m.methodName == "initSide_rev");
		PlayerLoop.Run(2f);
		Assert.Equal(sent, GameCenterMultiplayerBinding.messages.Count(m => m.methodName == "initSide_rev"));
		// A later found match sends initSide_rev again and shows the cover.
		GameCenterMultiplayerManager.raiseMatchmakerFoundMatch(3);
		Assert.True(waitting.activeSelf);
		Assert.Equal(sent + 1, GameCenterMultiplayerBinding.messages.Count(m => m.methodName == "initSide_rev"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void CancelFailureAndTimeoutReturnToTheItemScreen()
	{
		// way 0 cancels, 1 fails and 2 times out; for 2 the cover is still up at 37 s, and the
		// request is cancelled by 38.1 s.
		foreach (int way in new[] { 0, 1, 2 }) {
			Host.Start();
			GameObject waitting;
			buyitemsScript items = ItemScreen(out waitting);
			PlayerLoop.Run(2f);
			// top is moved away so that its return to y -0.1 can be seen.
			items.top.transform.position = new Vector3(0, 5, 0);
			if (way == 0) GameCenterMultiplayerManager.raiseMatchmakerCancelled();
			else if (way == 1) GameCenterMultiplayerManager.raiseFindMatchFailed("no network");
			else {
				GameCenterMultiplayerManager.raiseMatchmakerFoundMatch(2);
				Assert.True(waitting.activeSelf);
				PlayerLoop.Run(37f);
				Assert.True(waitting.activeSelf);
				PlayerLoop.Run(1.1f);
				Assert.Contains("cancelProgrammaticMatchRequest()", GameCenterMultiplayerBinding.calls);
			}
			// 1.5 s later the item screen is back: cover hidden, zebg alpha 0, top at -0.1,
			// turnSense upgrade.
			PlayerLoop.Run(1.5f);
			Assert.False(waitting.activeSelf);
			Assert.Equal(0f, items.zebg.GetComponent<UISprite>().color.a);
			Assert.Equal(-0.1f, items.top.transform.position.y, 3);
			Assert.Equal("upgrade", GlobalVar.turnSense);
			Assert.Empty(PlayerLoop.Errors);
		}
	}
}
