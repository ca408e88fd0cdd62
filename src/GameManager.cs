/*
 * Holds the game's saved progress and sound clips, and hands control between scenes. On Awake it
 * keeps its object across scene loads, copies every PlayerPrefs key into GlobalVar, then builds
 * the upgrade tables from those levels and loads the clips into static fields. Those fields are
 * shared by static play methods that battle units call; the troops' attack sounds use GlobalVar
 * flags so one kind plays at most once each 0.1 s. A scene change goes in two steps: loadsense
 * stores the target in GlobalVar.turnSense and loads "loading", then OnLevelWasLoaded waits a
 * frame and loads the target. Billing results are sent to the shop object kept in
 * GlobalVar.shopObj.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the first scene's object and persists across scenes: loads the saved progress, builds
/// the upgrade tables, saves, changes scenes and plays the battle's unit sounds.
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// The hero's row for the current level; NeedGlod is the price of the next level.
	/// </summary>
	public static Leonidas _Leonidas = new Leonidas(1);

	/// <summary>
	/// These public clips, like every clip field here, stay null until initsound runs in Awake, so
	/// nothing can play them before the GameManager object exists.
	/// </summary>
	public static AudioClip lose;
	public static AudioClip win;
	public static AudioClip BianFuAttack;
	public static AudioClip BianFuGo1;
	public static AudioClip BianFuGo2;

	// Deaths of the player's troops and the hero
	static AudioClip SwDeath;
	static AudioClip PkDeath;
	static AudioClip ArDeath;
	static AudioClip AmSManDeath;
	static AudioClip WarlockDeath;
	static AudioClip CaDeath;
	static AudioClip RGuardsDeath;
	static AudioClip RknightDeath;
	static AudioClip WitchDeath;
	static AudioClip HeroDeath;
	// Deaths of the enemies
	static AudioClip kulouDeath;
	static AudioClip guaiwuDeath;
	static AudioClip BianFuDeath;
	// Enemies' attacks
	static AudioClip kulouAhit1;
	static AudioClip kulouA1hit1;
	static AudioClip kulouB1hit1;
	static AudioClip kulouB2hit1;
	static AudioClip kulouB3hit1;
	/// <summary>
	/// Each array holds three clips, one for each index 0 to 2 that kulouTier returns.
	/// </summary>
	static AudioClip[] kulouChit = new AudioClip[3];
	static AudioClip[] kulouIhit = new AudioClip[3];
	static AudioClip EArcher;
	static AudioClip EKulouDAttack;
	static AudioClip guaiwuhit;
	// Being hit
	static AudioClip KuLouABehit;
	static AudioClip KuLouBBehit;
	static AudioClip KuLouHBehit;
	static AudioClip KuLouCBehit;
	static AudioClip SwBehit;
	static AudioClip PkBehit;
	static AudioClip ArBehit;
	static AudioClip AmSwBehit;
	static AudioClip RGuardsBehit;
	static AudioClip HeroBehit;

	/// <summary>
	/// Awake's order matters: loadslot must fill GlobalVar before initTables reads its levels.
	/// Otherwise the tables and the hero's row would be built from a new game's values, and the
	/// next saveslot would write those values back over the real save.
	/// </summary>
	void Awake()
	{
		// The object has to survive scene loads: OnLevelWasLoaded and the turnsense coroutine run
		// on it, and a scene change passes through the loading scene.
		DontDestroyOnLoad(gameObject);
		loadslot();
		GlobalVar.initsound();
		// MagicManager.setMagValue and _Leonidas.setValue read the levels that loadslot has just
		// filled.
		initTables();
		initsound();
	}

	/// <summary>
	/// Builds the army, castle, item and skill tables and the hero's row from GlobalVar's levels.
	/// </summary>
	public static void initTables()
	{
		ArmyManager.initArm();
		CastleManager.initCas();
		ItemManager.initItm();
		// initMag clears its tables before refilling them, so calling initTables again rebuilds
		// the skill rows and does not throw on duplicate keys.
		MagicManager.initMag();
		_Leonidas.setValue(GlobalVar.LeonidasLevel);
	}

	/// <summary>
	/// Billing's answers go to the shop that asked, kept in GlobalVar.shopObj.
	/// </summary>
	void OnEnable()
	{
		// Handlers added in OnEnable are taken off again in OnDisable, so billing events stop
		// reaching this object once it is disabled.
		AndroidPurchases.purchaseSucceeded += purchaseSucceeded;
		AndroidPurchases.purchaseCancelled += purchaseCancelled;
	}

	void OnDisable()
	{
		AndroidPurchases.purchaseSucceeded -= purchaseSucceeded;
		AndroidPurchases.purchaseCancelled -= purchaseCancelled;
	}

	void purchaseSucceeded(string productId)
	{
		// The purchase is granted before the thank-you message goes out. GlobalVar.shopObj must
		// already point to the open shop when billing answers.
		ShopPanlScript.deal(productId);
		GlobalVar.shopObj.SendMessage("thankyou");
	}

	void purchaseCancelled(string productId)
	{
		GlobalVar.shopObj.SendMessage("quxiao");
	}

	/// <summary>
	/// The "loading" scene passes on to the scene loadsense asked for, a frame later.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		// Unity calls this after every scene load; only the intermediate "loading" scene goes on
		// to another scene.
		if (Application.loadedLevelName == "loading")
		{
			StartCoroutine(turnsense());
		}
	}

	IEnumerator turnsense()
	{
		// Waiting one frame lets the loading scene appear before the next load starts, instead of
		// being replaced in the frame it loaded.
		yield return null;
		Application.LoadLevel(GlobalVar.turnSense);
	}

	/// <summary>
	/// Scene change through the loading scene.
	/// </summary>
	public static void loadsense(string sense)
	{
		// turnSense must be set before "loading" is loaded, because turnsense reads it once that
		// scene is up. Example: loadsense("battle") loads "loading", and one frame later "battle"
		// is loaded.
		GlobalVar.turnSense = sense;
		Application.LoadLevel("loading");
	}

	/// <summary>
	/// Shows the unlock panel and saves what was unlocked; thetype as UnlockedPanl lists it
	/// (1 MagicArrow, 2 Protection, 3 FierySouls, ...).
	/// </summary>
	public static void dounlock(int thetype)
	{
		// Instantiate runs the panel's Awake at once, before thetype is set on the next lines, so
		// the panel can only see thetype from Start onward.
		GameObject unl = (GameObject)Instantiate(Resources.Load("UI/UnlockedPanl"));
		UnlockedPanl up = (UnlockedPanl)unl.GetComponent("UnlockedPanl");
		up.thetype = thetype;
		// Saving right away keeps the unlock even if the game closes before the next save.
		saveslot();
	}

	/// <summary>
	/// Writes every part of the progress that play, purchases and settings change, then saves.
	/// </summary>
	public static void saveslot()
	{
		PlayerPrefs.SetInt("myGold", GlobalVar.myGold);
		PlayerPrefs.SetInt("nowWave", GlobalVar.nowWave);
		PlayerPrefs.SetInt("LeonidasLevel", GlobalVar.LeonidasLevel);
		//兵种
		PlayerPrefs.SetInt("Arm_Swordsman", GlobalVar.Arm_Swordsman);
		PlayerPrefs.SetInt("Arm_Pikeman", GlobalVar.Arm_Pikeman);
		PlayerPrefs.SetInt("Arm_Archer", GlobalVar.Arm_Archer);
		PlayerPrefs.SetInt("Arm_Armored_Swordsman", GlobalVar.Arm_Armored_Swordsman);
		PlayerPrefs.SetInt("Arm_Warlock", GlobalVar.Arm_Warlock);
		PlayerPrefs.SetInt("Arm_Cavalry", GlobalVar.Arm_Cavalry);
		PlayerPrefs.SetInt("Arm_Royal_Guards", GlobalVar.Arm_Royal_Guards);
		PlayerPrefs.SetInt("Arm_Witch", GlobalVar.Arm_Witch);
		PlayerPrefs.SetInt("Arm_Royal_Knight", GlobalVar.Arm_Royal_Knight);
		//技能
		PlayerPrefs.SetInt("Mag_WildAttackLevel", GlobalVar.Mag_WildAttackLevel);
		PlayerPrefs.SetInt("Mag_WildAttackjingyan", GlobalVar.Mag_WildAttackjingyan);
		PlayerPrefs.SetInt("Mag_MagicArrowLevel", GlobalVar.Mag_MagicArrowLevel);
		PlayerPrefs.SetInt("Mag_MagicArrowjingyan", GlobalVar.Mag_MagicArrowjingyan);
		PlayerPrefs.SetInt("Mag_FierySoulsLevel", GlobalVar.Mag_FierySoulsLevel);
		PlayerPrefs.SetInt("Mag_FierySoulsjingyan", GlobalVar.Mag_FierySoulsjingyan);
		PlayerPrefs.SetInt("Mag_ProtectionLevel", GlobalVar.Mag_ProtectionLevel);
		PlayerPrefs.SetInt("Mag_Protectionjingyan", GlobalVar.Mag_Protectionjingyan);
		//道具
		PlayerPrefs.SetInt("Itm_MysteryWaterLevel", GlobalVar.Itm_MysteryWaterLevel);
		PlayerPrefs.SetInt("Itm_MysteryWaterCount", GlobalVar.Itm_MysteryWaterCount);
		PlayerPrefs.SetInt("Itm_FlurryLevel", GlobalVar.Itm_FlurryLevel);
		PlayerPrefs.SetInt("Itm_FlurryCount", GlobalVar.Itm_FlurryCount);
		PlayerPrefs.SetInt("Itm_SpartanSoulsLevel", GlobalVar.Itm_SpartanSoulsLevel);
		PlayerPrefs.SetInt("Itm_SpartanSoulsCount", GlobalVar.Itm_SpartanSoulsCount);
		PlayerPrefs.SetInt("Itm_StandbyLevel", GlobalVar.Itm_StandbyLevel);
		PlayerPrefs.SetInt("Itm_StandbyCount", GlobalVar.Itm_StandbyCount);
		PlayerPrefs.SetInt("Itm_BoulderLevel", GlobalVar.Itm_BoulderLevel);
		PlayerPrefs.SetInt("Itm_BoulderCount", GlobalVar.Itm_BoulderCount);
		//城堡 (ArcherTowerLever and WitchTowerLever may be -1: bought, not yet upgraded)
		PlayerPrefs.SetInt("CastleGateLever", GlobalVar.CastleGateLever);
		PlayerPrefs.SetInt("RenkouLever", GlobalVar.RenkouLever);
		PlayerPrefs.SetInt("ArcherTowerLever", GlobalVar.ArcherTowerLever);
		PlayerPrefs.SetInt("WitchTowerLever", GlobalVar.WitchTowerLever);
		PlayerPrefs.SetInt("YinbiLeverBase", GlobalVar.YinbiLeverBase);
		//出战兵种
		PlayerPrefs.SetInt("An1", (int)GlobalVar.An1);
		PlayerPrefs.SetInt("An2", (int)GlobalVar.An2);
		PlayerPrefs.SetInt("An3", (int)GlobalVar.An3);
		PlayerPrefs.SetInt("An4", (int)GlobalVar.An4);
		PlayerPrefs.SetInt("An5", (int)GlobalVar.An5);
		//模式 购买 设置
		PlayerPrefs.SetInt("unlockMode", GlobalVar.unlockMode);
		PlayerPrefs.SetInt("completed", GlobalVar.completed);
		PlayerPrefs.SetInt("isDouble", GlobalVar.isDouble);
		PlayerPrefs.SetInt("Infinity", GlobalVar.Infinity);
		PlayerPrefs.SetInt("showadv", GlobalVar.showadv);
		PlayerPrefs.SetInt("ismuisc", GlobalVar.ismuisc);
		PlayerPrefs.SetInt("ismuiscEffect", GlobalVar.ismuiscEffect);
		PlayerPrefs.SetInt("isopenJT", GlobalVar.isopenJT);
		PlayerPrefs.SetInt("pvpwintimes", GlobalVar.pvpwintimes);
		PlayerPrefs.SetInt("pvptimes", GlobalVar.pvptimes);
		PlayerPrefs.SetInt("GM_CollectedCoins", GlobalVar.GM_CollectedCoins);
		PlayerPrefs.SetInt("GM_CollectedSilver", GlobalVar.GM_CollectedSilver);
		// PlayerPrefs.Save writes the keys to storage now, not only when the application quits.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads the keys saveslot writes. A key not saved yet (first start) keeps GlobalVar's
	/// initial value, which is a new game's, except the gate (level 1) and showadv (1, ads on).
	/// </summary>
	static void loadslot()
	{
		GlobalVar.myGold = loadInt("myGold", GlobalVar.myGold);
		GlobalVar.nowWave = loadInt("nowWave", GlobalVar.nowWave);
		GlobalVar.LeonidasLevel = loadInt("LeonidasLevel", GlobalVar.LeonidasLevel);
		GlobalVar.Arm_Swordsman = loadInt("Arm_Swordsman", GlobalVar.Arm_Swordsman);
		GlobalVar.Arm_Pikeman = loadInt("Arm_Pikeman", GlobalVar.Arm_Pikeman);
		GlobalVar.Arm_Archer = loadInt("Arm_Archer", GlobalVar.Arm_Archer);
		GlobalVar.Arm_Armored_Swordsman = loadInt("Arm_Armored_Swordsman", GlobalVar.Arm_Armored_Swordsman);
		GlobalVar.Arm_Warlock = loadInt("Arm_Warlock", GlobalVar.Arm_Warlock);
		GlobalVar.Arm_Cavalry = loadInt("Arm_Cavalry", GlobalVar.Arm_Cavalry);
		GlobalVar.Arm_Royal_Guards = loadInt("Arm_Royal_Guards", GlobalVar.Arm_Royal_Guards);
		GlobalVar.Arm_Witch = loadInt("Arm_Witch", GlobalVar.Arm_Witch);
		GlobalVar.Arm_Royal_Knight = loadInt("Arm_Royal_Knight", GlobalVar.Arm_Royal_Knight);
		GlobalVar.Mag_WildAttackLevel = loadInt("Mag_WildAttackLevel", GlobalVar.Mag_WildAttackLevel);
		GlobalVar.Mag_WildAttackjingyan = loadInt("Mag_WildAttackjingyan", GlobalVar.Mag_WildAttackjingyan);
		GlobalVar.Mag_MagicArrowLevel = loadInt("Mag_MagicArrowLevel", GlobalVar.Mag_MagicArrowLevel);
		GlobalVar.Mag_MagicArrowjingyan = loadInt("Mag_MagicArrowjingyan", GlobalVar.Mag_MagicArrowjingyan);
		GlobalVar.Mag_FierySoulsLevel = loadInt("Mag_FierySoulsLevel", GlobalVar.Mag_FierySoulsLevel);
		GlobalVar.Mag_FierySoulsjingyan = loadInt("Mag_FierySoulsjingyan", GlobalVar.Mag_FierySoulsjingyan);
		GlobalVar.Mag_ProtectionLevel = loadInt("Mag_ProtectionLevel", GlobalVar.Mag_ProtectionLevel);
		GlobalVar.Mag_Protectionjingyan = loadInt("Mag_Protectionjingyan", GlobalVar.Mag_Protectionjingyan);
		GlobalVar.Itm_MysteryWaterLevel = loadInt("Itm_MysteryWaterLevel", GlobalVar.Itm_MysteryWaterLevel);
		GlobalVar.Itm_MysteryWaterCount = loadInt("Itm_MysteryWaterCount", GlobalVar.Itm_MysteryWaterCount);
		GlobalVar.Itm_FlurryLevel = loadInt("Itm_FlurryLevel", GlobalVar.Itm_FlurryLevel);
		GlobalVar.Itm_FlurryCount = loadInt("Itm_FlurryCount", GlobalVar.Itm_FlurryCount);
		GlobalVar.Itm_SpartanSoulsLevel = loadInt("Itm_SpartanSoulsLevel", GlobalVar.Itm_SpartanSoulsLevel);
		GlobalVar.Itm_SpartanSoulsCount = loadInt("Itm_SpartanSoulsCount", GlobalVar.Itm_SpartanSoulsCount);
		GlobalVar.Itm_StandbyLevel = loadInt("Itm_StandbyLevel", GlobalVar.Itm_StandbyLevel);
		GlobalVar.Itm_StandbyCount = loadInt("Itm_StandbyCount", GlobalVar.Itm_StandbyCount);
		GlobalVar.Itm_BoulderLevel = loadInt("Itm_BoulderLevel", GlobalVar.Itm_BoulderLevel);
		GlobalVar.Itm_BoulderCount = loadInt("Itm_BoulderCount", GlobalVar.Itm_BoulderCount);
		GlobalVar.CastleGateLever = loadInt("CastleGateLever", 1); // a new game's gate stands at level 1
		GlobalVar.RenkouLever = loadInt("RenkouLever", GlobalVar.RenkouLever);
		GlobalVar.ArcherTowerLever = loadInt("ArcherTowerLever", GlobalVar.ArcherTowerLever);
		GlobalVar.WitchTowerLever = loadInt("WitchTowerLever", GlobalVar.WitchTowerLever);
		GlobalVar.YinbiLeverBase = loadInt("YinbiLeverBase", GlobalVar.YinbiLeverBase);
		// Casting an int to an enum does not check its range, so a stored number outside
		// CharecterEnum stays as that number.
		GlobalVar.An1 = (CharecterEnum)loadInt("An1", (int)GlobalVar.An1);
		GlobalVar.An2 = (CharecterEnum)loadInt("An2", (int)GlobalVar.An2);
		GlobalVar.An3 = (CharecterEnum)loadInt("An3", (int)GlobalVar.An3);
		GlobalVar.An4 = (CharecterEnum)loadInt("An4", (int)GlobalVar.An4);
		GlobalVar.An5 = (CharecterEnum)loadInt("An5", (int)GlobalVar.An5);
		GlobalVar.unlockMode = loadInt("unlockMode", GlobalVar.unlockMode);
		GlobalVar.completed = loadInt("completed", GlobalVar.completed);
		GlobalVar.isDouble = loadInt("isDouble", GlobalVar.isDouble);
		GlobalVar.Infinity = loadInt("Infinity", GlobalVar.Infinity);
		GlobalVar.showadv = loadInt("showadv", 1); // a new game is unpaid: ads on
		GlobalVar.ismuisc = loadInt("ismuisc", GlobalVar.ismuisc);
		GlobalVar.ismuiscEffect = loadInt("ismuiscEffect", GlobalVar.ismuiscEffect);
		GlobalVar.isopenJT = loadInt("isopenJT", GlobalVar.isopenJT);
		GlobalVar.pvpwintimes = loadInt("pvpwintimes", GlobalVar.pvpwintimes);
		GlobalVar.pvptimes = loadInt("pvptimes", GlobalVar.pvptimes);
		GlobalVar.GM_CollectedCoins = loadInt("GM_CollectedCoins", GlobalVar.GM_CollectedCoins);
		GlobalVar.GM_CollectedSilver = loadInt("GM_CollectedSilver", GlobalVar.GM_CollectedSilver);
	}

	/// <summary>
	/// Checking HasKey first keeps a missing key from reading as GetInt's 0. Example: on a first
	/// start "CastleGateLever" is absent, so the gate gets the fallback 1, not 0.
	/// </summary>
	static int loadInt(string key, int fallback)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetInt(key);
		}
		return fallback;
	}

	/// <summary>
	/// Loads this class's clips, and GlobalVar's bat clips that initsound leaves out. A missing
	/// clip stays null and plays nothing.
	/// </summary>
	static void initsound()
	{
		// Paths are relative to a Resources folder. Resources.Load returns null for a missing
		// asset, and casting null leaves the field null.
		lose = (AudioClip)Resources.Load("sounds/lose");
		win = (AudioClip)Resources.Load("sounds/win");
		BianFuAttack = (AudioClip)Resources.Load("sounds/BianFuAttack");
		BianFuGo1 = (AudioClip)Resources.Load("sounds/BianFuGo1");
		BianFuGo2 = (AudioClip)Resources.Load("sounds/BianFuGo2");
		GlobalVar.BianFuIn = (AudioClip)Resources.Load("sounds/BianFuIn");
		GlobalVar.BianFuOut = (AudioClip)Resources.Load("sounds/BianFuOut");
		SwDeath = (AudioClip)Resources.Load("sounds/SwDeath");
		PkDeath = (AudioClip)Resources.Load("sounds/PkDeath");
		ArDeath = (AudioClip)Resources.Load("sounds/ArDeath");
		AmSManDeath = (AudioClip)Resources.Load("sounds/AmSManDeath");
		WarlockDeath = (AudioClip)Resources.Load("sounds/WarlockDeath");
		CaDeath = (AudioClip)Resources.Load("sounds/CaDeath");
		RGuardsDeath = (AudioClip)Resources.Load("sounds/RGuardsDeath");
		RknightDeath = (AudioClip)Resources.Load("sounds/RknightDeath");
		WitchDeath = (AudioClip)Resources.Load("sounds/WitchDeath");
		HeroDeath = (AudioClip)Resources.Load("sounds/HeroDeath");
		kulouDeath = (AudioClip)Resources.Load("sounds/kulouDeath");
		guaiwuDeath = (AudioClip)Resources.Load("sounds/guaiwuDeath");
		BianFuDeath = (AudioClip)Resources.Load("sounds/BianFuDeath");
		kulouAhit1 = (AudioClip)Resources.Load("sounds/kulouAhit1");
		kulouA1hit1 = (AudioClip)Resources.Load("sounds/kulouA1hit1");
		kulouB1hit1 = (AudioClip)Resources.Load("sounds/kulouB1hit1");
		kulouB2hit1 = (AudioClip)Resources.Load("sounds/kulouB2hit1");
		kulouB3hit1 = (AudioClip)Resources.Load("sounds/kulouB3hit1");
		// Fills index i with the clip numbered i + 1: kulouC1hit1 and kulouI1hit1 go to index 0,
		// up to kulouC3hit1 and kulouI3hit1 at index 2.
		for (int i = 0; i < 3; i++)
		{
			kulouChit[i] = (AudioClip)Resources.Load("sounds/kulouC" + (i + 1) + "hit1");
			kulouIhit[i] = (AudioClip)Resources.Load("sounds/kulouI" + (i + 1) + "hit1");
		}
		EArcher = (AudioClip)Resources.Load("sounds/EArcher");
		EKulouDAttack = (AudioClip)Resources.Load("sounds/EKulouDAttack");
		guaiwuhit = (AudioClip)Resources.Load("sounds/guaiwuhit");
		KuLouABehit = (AudioClip)Resources.Load("sounds/KuLouABehit");
		KuLouBBehit = (AudioClip)Resources.Load("sounds/KuLouBBehit");
		KuLouHBehit = (AudioClip)Resources.Load("sounds/KuLouHBehit");
		KuLouCBehit = (AudioClip)Resources.Load("sounds/KuLouCBehit");
		SwBehit = (AudioClip)Resources.Load("sounds/SwBehit");
		PkBehit = (AudioClip)Resources.Load("sounds/PkBehit");
		ArBehit = (AudioClip)Resources.Load("sounds/ArBehit");
		AmSwBehit = (AudioClip)Resources.Load("sounds/AmSwBehit");
		RGuardsBehit = (AudioClip)Resources.Load("sounds/RGuardsBehit");
		HeroBehit = (AudioClip)Resources.Load("sounds/HeroBehit");
	}

	//--------------- end of a battle

	/// <summary>
	/// A gate has fallen (win or loss): the results panel a few seconds later, as
	/// CharecterBaseScript.herodeath does for the hero.
	/// </summary>
	public static IEnumerator doherodeath()
	{
		// As an iterator this waits only when a MonoBehaviour runs it with StartCoroutine; the
		// panel is created 3 s after the start.
		yield return new WaitForSeconds(3f);
		Instantiate(Resources.Load("UI/TitWaveOver"));
	}

	/// <summary>
	/// The end of the hero's death clip; beAttack has already sent the results panel.
	/// </summary>
	public static void playHeroDeath()
	{
		NGUITools.PlaySound(HeroDeath);
	}

	//--------------- troops' attacks: one of a kind each 0.1 s, as soundFlag does for archers

	public static IEnumerator SdSwordsmanHitc()
	{
		// Calling this method alone runs none of its body; it has to be started as a coroutine.
		// The first call sets the flag and plays the clip, and the flag clears after 0.1 s. Calls
		// made in that window find the flag set and end at once, so ten swordsmen striking in one
		// frame play a single sound.
		if (!GlobalVar.SdSwordsmanHit)
		{
			GlobalVar.SdSwordsmanHit = true;
			NGUITools.PlaySound(GlobalVar.SdSwordsmanHitc);
			yield return new WaitForSeconds(0.1f);
			GlobalVar.SdSwordsmanHit = false;
		}
	}

	/// <summary>
	/// Works like SdSwordsmanHitc, with the pikemen's own flag, so the pikemen's sound does not
	/// block another kind's.
	/// </summary>
	public static IEnumerator SdPikemanHitc()
	{
		if (!GlobalVar.SdPikemanHit)
		{
			GlobalVar.SdPikemanHit = true;
			NGUITools.PlaySound(GlobalVar.SdPikemanHitc);
			yield return new WaitForSeconds(0.1f);
			GlobalVar.SdPikemanHit = false;
		}
	}

	/// <summary>
	/// Guarded by GlobalVar.SdCavalryHit, which no other sound here uses.
	/// </summary>
	public static IEnumerator SdCaHitc()
	{
		if (!GlobalVar.SdCavalryHit)
		{
			GlobalVar.SdCavalryHit = true;
			NGUITools.PlaySound(GlobalVar.SdCavalryHitc);
			yield return new WaitForSeconds(0.1f);
			GlobalVar.SdCavalryHit = false;
		}
	}

	public static IEnumerator SdAmSmanHitc()
	{
		if (!GlobalVar.SdArmored_SwordsmanHit)
		{
			GlobalVar.SdArmored_SwordsmanHit = true;
			NGUITools.PlaySound(GlobalVar.SdArmored_SwordsmanHitc);
			yield return new WaitForSeconds(0.1f);
			GlobalVar.SdArmored_SwordsmanHit = false;
		}
	}

	public static IEnumerator SdRGuardsHitc()
	{
		if (!GlobalVar.SdRoyal_GuardsHit)
		{
			GlobalVar.SdRoyal_GuardsHit = true;
			NGUITools.PlaySound(GlobalVar.SdRoyal_GuardsHitc);
			yield return new WaitForSeconds(0.1f);
			GlobalVar.SdRoyal_GuardsHit = false;
		}
	}

	public static IEnumerator SdRKnightHitc()
	{
		if (!GlobalVar.SdRoyal_KnightHit)
		{
			GlobalVar.SdRoyal_KnightHit = true;
			NGUITools.PlaySound(GlobalVar.SdRoyal_KnightHitc);
			yield return new WaitForSeconds(0.1f);
			GlobalVar.SdRoyal_KnightHit = false;
		}
	}

	//--------------- deaths

	public static IEnumerator playSwDeath()
	{
		// Through yield break these become iterators, so the clip plays only when the method is
		// run as a coroutine, when the first MoveNext runs the body.
		NGUITools.PlaySound(SwDeath);
		yield break;
	}

	public static IEnumerator playPkDeath()
	{
		NGUITools.PlaySound(PkDeath);
		yield break;
	}

	public static IEnumerator playArDeath()
	{
		NGUITools.PlaySound(ArDeath);
		yield break;
	}

	public static IEnumerator playAmSManDeath()
	{
		NGUITools.PlaySound(AmSManDeath);
		yield break;
	}

	public static IEnumerator playWarlockDeath()
	{
		NGUITools.PlaySound(WarlockDeath);
		yield break;
	}

	public static IEnumerator playCaDeath()
	{
		NGUITools.PlaySound(CaDeath);
		yield break;
	}

	public static IEnumerator playRGuardsDeath()
	{
		NGUITools.PlaySound(RGuardsDeath);
		yield break;
	}

	public static IEnumerator playRknightDeath()
	{
		NGUITools.PlaySound(RknightDeath);
		yield break;
	}

	public static IEnumerator playWitchDeath()
	{
		NGUITools.PlaySound(WitchDeath);
		yield break;
	}

	/// <summary>
	/// An enemy's death, by its ChareterName: the monster and the bat have their own, the
	/// skeletons (KuLou*, QiShi) share one.
	/// </summary>
	public static IEnumerator playEKDeath(string name)
	{
		// The names are compared exactly and are case-sensitive. Any other name, null included,
		// gets the skeleton clip.
		if (name == "GuaiWu")
		{
			NGUITools.PlaySound(guaiwuDeath);
		}
		else if (name == "BianFu")
		{
			NGUITools.PlaySound(BianFuDeath);
		}
		else
		{
			NGUITools.PlaySound(kulouDeath);
		}
		yield break;
	}

	//--------------- enemies' attacks

	public static IEnumerator playkulouAhit1()
	{
		NGUITools.PlaySound(kulouAhit1);
		yield break;
	}

	public static IEnumerator playkulouA1hit1()
	{
		NGUITools.PlaySound(kulouA1hit1);
		yield break;
	}

	public static IEnumerator playkulouB1hit1()
	{
		NGUITools.PlaySound(kulouB1hit1);
		yield break;
	}

	public static IEnumerator playkulouB2hit1()
	{
		NGUITools.PlaySound(kulouB2hit1);
		yield break;
	}

	public static IEnumerator playkulouB3hit1()
	{
		NGUITools.PlaySound(kulouB3hit1);
		yield break;
	}

	/// <summary>
	/// By the prefab's name, as KuLouB picks its clip: a last digit of 0 or 3 the first clip,
	/// 1 or 4 the second, else the third.
	/// </summary>
	public static IEnumerator playkulouChit(string instName)
	{
		// Example: "KuLouC4" ends in 4, 4 % 3 is 1, and the second clip plays; "KuLouC" ends in a
		// letter, so the first clip plays.
		NGUITools.PlaySound(kulouChit[kulouTier(instName)]);
		yield break;
	}

	public static IEnumerator playkulouIhit(string instName)
	{
		NGUITools.PlaySound(kulouIhit[kulouTier(instName)]);
		yield break;
	}

	static int kulouTier(string instName)
	{
		// A null or empty name, or one whose last character is not a digit, maps to index 0.
		if (instName != null && instName.Length > 0 && char.IsDigit(instName[instName.Length - 1]))
		{
			// Subtracting '0' gives the digit's number, and % 3 folds it into 0 to 2, the range of
			// the three-clip arrays.
			return (instName[instName.Length - 1] - '0') % 3;
		}
		return 0;
	}

	public static IEnumerator playEArcher()
	{
		NGUITools.PlaySound(EArcher);
		yield break;
	}

	public static IEnumerator playEKulouDAttack()
	{
		NGUITools.PlaySound(EKulouDAttack);
		yield break;
	}

	public static IEnumerator playguaiwuhit()
	{
		NGUITools.PlaySound(guaiwuhit);
		yield break;
	}

	//--------------- being hit

	public static void playKuLouABehit()
	{
		// The being-hit sounds are plain methods, called directly and not started as coroutines;
		// they have no 0.1 s guard, so hits in one frame each play.
		NGUITools.PlaySound(KuLouABehit);
	}

	public static void playKuLouBBehit()
	{
		NGUITools.PlaySound(KuLouBBehit);
	}

	public static void playKuLouHBehit()
	{
		NGUITools.PlaySound(KuLouHBehit);
	}

	public static void playKuLouCBehit()
	{
		NGUITools.PlaySound(KuLouCBehit);
	}

	public static void playSwBehit()
	{
		NGUITools.PlaySound(SwBehit);
	}

	public static void playPkBehit()
	{
		NGUITools.PlaySound(PkBehit);
	}

	public static void playArBehit()
	{
		NGUITools.PlaySound(ArBehit);
	}

	public static void playAmSwBehit()
	{
		NGUITools.PlaySound(AmSwBehit);
	}

	public static void playRGuardsBehit()
	{
		NGUITools.PlaySound(RGuardsBehit);
	}

	/// <summary>
	/// NGUITools.PlaySound receives a null clip here if "sounds/HeroBehit" was not found when
	/// initsound ran.
	/// </summary>
	public static void playHeroBehit()
	{
		NGUITools.PlaySound(HeroBehit);
	}
}
