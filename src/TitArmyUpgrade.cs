/*
 * Shows a pop-up that upgrades one of nine army unit types, chosen by initType 0 to 8, in exchange
 * for gold. Start turns off the base screen's NGUI camera, scales the panel pn up from zero and
 * starts refreshValue. refreshValue is a coroutine that rewrites the labels and sprites every
 * second from GlobalVar levels and gold and from ArmyManager unit data. doupgrade either spends
 * gold and raises the level, opens the shop through dobuy when gold is short, or just closes at
 * the level cap. closeTit shrinks pn to zero, and when that tween ends Behitdone turns the base
 * camera back on and destroys this object, which also ends the refresh loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitArmyUpgrade : MonoBehaviour {
	/// <summary>
	/// Found by name in Start and turned off there. Behitdone turns it back on just before the
	/// pop-up is destroyed, so the base camera is off for the whole life of the pop-up.
	/// </summary>
	private UICamera basewin;
	public GameObject pn, hFM, hTM;
	public UISprite icon, txtname, text, tioc, tioc1, jiantou, Lvto, AicoT, HicoT;
	public UILabel lvF, lvT, AF, AT, HF, HT, MF, MT, upgload;
	public UISlicedSprite buybg;
	/// <summary>
	/// Level cap shared by all nine types. Below the cap the next level's stats are read from
	/// LevelAndGold[level + 1], so each unit's LevelAndGold needs at least MAXLV + 1 entries; at
	/// level 9 the read is index 10.
	/// </summary>
	int MAXLV = 10;
	public AudioClip uplvsound;
	AudioSource AS;
	/// <summary>
	/// Selects the unit: 0 Swordsman, 1 Pikeman, 2 Archer, 3 Armored_Swordsman, 4 Warlock, 5
	/// Cavalry, 6 Royal_Guards, 7 Witch, 8 Royal_Knight. With any other value, refreshValue only
	/// resets buybg and doupgrade does nothing.
	/// </summary>
	public int initType;
	string upgradebg;
	/// <summary>
	/// Set once by closeTit and never cleared, because the object is destroyed when the closing
	/// tween finishes.
	/// </summary>
	bool isclosing;

	void Awake ()
	{
		// On screens taller than 480 pixels the UIRoot on this object is switched to automatic; on
		// smaller screens its scene setting stays as it is. This object must carry a UIRoot.
		if(Screen.height>480)
		{
			UIRoot UR = gameObject.GetComponent("UIRoot") as UIRoot;
			UR.automatic = true;
		}
	}


	// Use this for initialization
	void Start () {
		// Both this lookup and the AudioSource lookup below go by object name, so a BaseCamera
		// with a UICamera and a "UI Root (2D)" with an AudioSource must exist when the pop-up
		// starts.
		basewin = GameObject.Find("BaseCamera").GetComponent("UICamera") as UICamera;
		basewin.enabled = false;

		// Grows pn from zero scale to its scene scale over 0.6 seconds; closeTit runs the same
		// ease in reverse.
		iTween.ScaleFrom(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo"));

		AS = GameObject.Find("UI Root (2D)").GetComponent("AudioSource") as AudioSource;
		// Read before the first refresh changes buybg, so this is the button art as set in the
		// scene.
		upgradebg = buybg.spriteName;
		StartCoroutine(refreshValue());
	}

	private IEnumerator refreshValue()
	{
		// Each pass starts from the button's own art, kept in Start.
		buybg.spriteName = upgradebg;
		// Each type's block has the same shape: a gold check, then labels from that unit's
		// GlobalVar level and ArmyManager data, then either the next level's stats or, at the cap,
		// the max-level layout. Only the unit fields and sprite names differ.
		if(initType==0)
		{
			// Without enough gold the button art switches to the buy-coins sprite and the price
			// label is hidden. Once gold suffices, the next pass shows the price and the
			// button's own art again.
			if(GlobalVar.myGold<ArmyManager.Swordsman.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoSwMan";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtSwMan");
			lvF.text = GlobalVar.Arm_Swordsman.ToString();
			// Shows the current level plus one, e.g. "4" beside a current "3".
			lvT.text = (GlobalVar.Arm_Swordsman+1).ToString();
			AF.text = ArmyManager.Swordsman.attackValue.ToString();
			HF.text = ArmyManager.Swordsman.liveValue.ToString();
			// The price text is written even when the gold check above has hidden upgload, so it
			// is already correct when the label is shown again.
			upgload.text = ArmyManager.Swordsman.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textSwMan");
			// Below the cap, AT and HT take Attack and Live from the entry one level up; at level
			// 3 they read LevelAndGold[4]. At level 10 there is no entry to read, so this branch
			// is skipped and the next-level widgets are hidden instead.
			if(GlobalVar.Arm_Swordsman<MAXLV)
			{
				AT.text = ArmyManager.Swordsman.LevelAndGold[GlobalVar.Arm_Swordsman+1].Attack.ToString();
				HT.text = ArmyManager.Swordsman.LevelAndGold[GlobalVar.Arm_Swordsman+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				// Runs after the gold check, so at the cap okBtn replaces BuyCoinsA. At level 10
				// with too little gold, the button still shows okBtn and the price stays hidden,
				// which matches doupgrade only closing at the cap.
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==1)
		{
			if(GlobalVar.myGold<ArmyManager.Pikeman.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoPkMan";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtPkMan");
			lvF.text = GlobalVar.Arm_Pikeman.ToString();
			lvT.text = (GlobalVar.Arm_Pikeman+1).ToString();
			AF.text = ArmyManager.Pikeman.attackValue.ToString();
			HF.text = ArmyManager.Pikeman.liveValue.ToString();
			upgload.text = ArmyManager.Pikeman.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textPkMan");
			if(GlobalVar.Arm_Pikeman<MAXLV)
			{
				AT.text = ArmyManager.Pikeman.LevelAndGold[GlobalVar.Arm_Pikeman+1].Attack.ToString();
				HT.text = ArmyManager.Pikeman.LevelAndGold[GlobalVar.Arm_Pikeman+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==2)
		{
			if(GlobalVar.myGold<ArmyManager.Archer.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoArcher";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtArcher");
			lvF.text = GlobalVar.Arm_Archer.ToString();
			lvT.text = (GlobalVar.Arm_Archer+1).ToString();
			AF.text = ArmyManager.Archer.attackValue.ToString();
			HF.text = ArmyManager.Archer.liveValue.ToString();
			upgload.text = ArmyManager.Archer.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textArcher");
			if(GlobalVar.Arm_Archer<MAXLV)
			{
				AT.text = ArmyManager.Archer.LevelAndGold[GlobalVar.Arm_Archer+1].Attack.ToString();
				HT.text = ArmyManager.Archer.LevelAndGold[GlobalVar.Arm_Archer+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==3)
		{
			if(GlobalVar.myGold<ArmyManager.Armored_Swordsman.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoASwMan";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtASwMan");
			lvF.text = GlobalVar.Arm_Armored_Swordsman.ToString();
			lvT.text = (GlobalVar.Arm_Armored_Swordsman+1).ToString();
			AF.text = ArmyManager.Armored_Swordsman.attackValue.ToString();
			HF.text = ArmyManager.Armored_Swordsman.liveValue.ToString();
			upgload.text = ArmyManager.Armored_Swordsman.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textASwMan");
			if(GlobalVar.Arm_Armored_Swordsman<MAXLV)
			{
				AT.text = ArmyManager.Armored_Swordsman.LevelAndGold[GlobalVar.Arm_Armored_Swordsman+1].Attack.ToString();
				HT.text = ArmyManager.Armored_Swordsman.LevelAndGold[GlobalVar.Arm_Armored_Swordsman+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==4)
		{
			// Only the Warlock block sets tioc and tioc1. Every other type leaves them with their
			// scene art.
			tioc.spriteName = "Hicoadd";
			tioc1.spriteName = "Hicoadd";
			if(GlobalVar.myGold<ArmyManager.Warlock.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoWlock";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtWlock");
			lvF.text = GlobalVar.Arm_Warlock.ToString();
			lvT.text = (GlobalVar.Arm_Warlock+1).ToString();
			AF.text = ArmyManager.Warlock.attackValue.ToString();
			HF.text = ArmyManager.Warlock.liveValue.ToString();
			upgload.text = ArmyManager.Warlock.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textWlock");
			if(GlobalVar.Arm_Warlock<MAXLV)
			{
				AT.text = ArmyManager.Warlock.LevelAndGold[GlobalVar.Arm_Warlock+1].Attack.ToString();
				HT.text = ArmyManager.Warlock.LevelAndGold[GlobalVar.Arm_Warlock+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==5)
		{
			if(GlobalVar.myGold<ArmyManager.Cavalry.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoCavalry";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtCavalry");
			lvF.text = GlobalVar.Arm_Cavalry.ToString();
			lvT.text = (GlobalVar.Arm_Cavalry+1).ToString();
			AF.text = ArmyManager.Cavalry.attackValue.ToString();
			HF.text = ArmyManager.Cavalry.liveValue.ToString();
			upgload.text = ArmyManager.Cavalry.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textCavalry");
			if(GlobalVar.Arm_Cavalry<MAXLV)
			{
				AT.text = ArmyManager.Cavalry.LevelAndGold[GlobalVar.Arm_Cavalry+1].Attack.ToString();
				HT.text = ArmyManager.Cavalry.LevelAndGold[GlobalVar.Arm_Cavalry+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==6)
		{
			if(GlobalVar.myGold<ArmyManager.Royal_Guards.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoRguards";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtRguards");
			lvF.text = GlobalVar.Arm_Royal_Guards.ToString();
			lvT.text = (GlobalVar.Arm_Royal_Guards+1).ToString();
			AF.text = ArmyManager.Royal_Guards.attackValue.ToString();
			HF.text = ArmyManager.Royal_Guards.liveValue.ToString();
			upgload.text = ArmyManager.Royal_Guards.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textRguards");
			if(GlobalVar.Arm_Royal_Guards<MAXLV)
			{
				AT.text = ArmyManager.Royal_Guards.LevelAndGold[GlobalVar.Arm_Royal_Guards+1].Attack.ToString();
				HT.text = ArmyManager.Royal_Guards.LevelAndGold[GlobalVar.Arm_Royal_Guards+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==7)
		{
			if(GlobalVar.myGold<ArmyManager.Witch.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoWitch";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtWitch");
			lvF.text = GlobalVar.Arm_Witch.ToString();
			lvT.text = (GlobalVar.Arm_Witch+1).ToString();
			AF.text = ArmyManager.Witch.attackValue.ToString();
			HF.text = ArmyManager.Witch.liveValue.ToString();
			upgload.text = ArmyManager.Witch.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textWitch");
			if(GlobalVar.Arm_Witch<MAXLV)
			{
				AT.text = ArmyManager.Witch.LevelAndGold[GlobalVar.Arm_Witch+1].Attack.ToString();
				HT.text = ArmyManager.Witch.LevelAndGold[GlobalVar.Arm_Witch+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		else if(initType==8)
		{
			if(GlobalVar.myGold<ArmyManager.Royal_Knight.needGold)
			{
				buybg.spriteName = GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}
			else
			{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName = "icoRknight";
			txtname.spriteName = GlobalVar.gLanguageStr("TxtRknight");
			lvF.text = GlobalVar.Arm_Royal_Knight.ToString();
			lvT.text = (GlobalVar.Arm_Royal_Knight+1).ToString();
			AF.text = ArmyManager.Royal_Knight.attackValue.ToString();
			HF.text = ArmyManager.Royal_Knight.liveValue.ToString();
			upgload.text = ArmyManager.Royal_Knight.needGold.ToString();
			text.spriteName = GlobalVar.gLanguageStr("textRknight");
			if(GlobalVar.Arm_Royal_Knight<MAXLV)
			{
				AT.text = ArmyManager.Royal_Knight.LevelAndGold[GlobalVar.Arm_Royal_Knight+1].Attack.ToString();
				HT.text = ArmyManager.Royal_Knight.LevelAndGold[GlobalVar.Arm_Royal_Knight+1].Live.ToString();
			}
			else
			{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
		}

		// The coroutine starts a fresh copy of itself after one second instead of looping, so the
		// display follows gold and level changes made elsewhere, such as in the shop. Destroying
		// the object in Behitdone stops the chain.
		yield return new WaitForSeconds(1);
		StartCoroutine(refreshValue());
	}

	void dobuy()
	{
		// Opens the shop panel from Resources and keeps it in GlobalVar.shopObj. The upgrade
		// pop-up stays open underneath, and the next refresh shows the price again once gold
		// covers it.
		GlobalVar.shopObj = (GameObject)Instantiate(Resources.Load("UI/ShopPanl"));
	}
	
	void doupgrade()
	{
		// A tap while the pop-up is closing does nothing, so one pop-up upgrades once.
		if(isclosing)
			return;
		// Each branch has three outcomes. Enough gold and below the cap: upgrade. Short of gold
		// and below the cap: open the shop. At the cap: close. For example, with gold 500, a
		// needGold of 300 and level 3, gold drops to 200 and the level becomes 4.
		if(initType==0)
		{
			if(GlobalVar.myGold>=ArmyManager.Swordsman.needGold && GlobalVar.Arm_Swordsman<MAXLV)
			{
				// Gold and level change first, and only after that are ArmyManager.setValue and
				// GameManager.saveslot called, so both calls come after the new values are in
				// GlobalVar.
				GlobalVar.myGold -= ArmyManager.Swordsman.needGold;
				GlobalVar.Arm_Swordsman++;
				ArmyManager.setValue();
				GameManager.saveslot();
				// closeTit only starts the shrink tween and sets isclosing, so the sound on the
				// next line plays while the panel is shrinking, and any further tap is ignored.
				closeTit();
				// Played through the AudioSource found on "UI Root (2D)" in Start, not through one
				// on this pop-up.
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Swordsman.needGold && GlobalVar.Arm_Swordsman<MAXLV)
			{
				// Nothing is spent and the pop-up stays open, so after buying gold the player can
				// tap again.
				dobuy();
			}
			else
			{
				// Reached only at the cap, where refreshValue shows okBtn. The tap just closes the
				// pop-up and changes no gold or level.
				closeTit();
			}
		}
		else if(initType==1)
		{
			if(GlobalVar.myGold>=ArmyManager.Pikeman.needGold && GlobalVar.Arm_Pikeman<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Pikeman.needGold;
				GlobalVar.Arm_Pikeman++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Pikeman.needGold && GlobalVar.Arm_Pikeman<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
		else if(initType==2)
		{
			if(GlobalVar.myGold>=ArmyManager.Archer.needGold && GlobalVar.Arm_Archer<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Archer.needGold;
				GlobalVar.Arm_Archer++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Archer.needGold && GlobalVar.Arm_Archer<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
		else if(initType==3)
		{
			if(GlobalVar.myGold>=ArmyManager.Armored_Swordsman.needGold && GlobalVar.Arm_Armored_Swordsman<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Armored_Swordsman.needGold;
				GlobalVar.Arm_Armored_Swordsman++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Armored_Swordsman.needGold && GlobalVar.Arm_Armored_Swordsman<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
		else if(initType==4)
		{
			if(GlobalVar.myGold>=ArmyManager.Warlock.needGold && GlobalVar.Arm_Warlock<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Warlock.needGold;
				GlobalVar.Arm_Warlock++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Warlock.needGold && GlobalVar.Arm_Warlock<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
		else if(initType==5)
		{
			if(GlobalVar.myGold>=ArmyManager.Cavalry.needGold && GlobalVar.Arm_Cavalry<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Cavalry.needGold;
				GlobalVar.Arm_Cavalry++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Cavalry.needGold && GlobalVar.Arm_Cavalry<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
		else if(initType==6)
		{
			if(GlobalVar.myGold>=ArmyManager.Royal_Guards.needGold && GlobalVar.Arm_Royal_Guards<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Royal_Guards.needGold;
				GlobalVar.Arm_Royal_Guards++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Royal_Guards.needGold && GlobalVar.Arm_Royal_Guards<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
		else if(initType==7)
		{
			if(GlobalVar.myGold>=ArmyManager.Witch.needGold && GlobalVar.Arm_Witch<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Witch.needGold;
				GlobalVar.Arm_Witch++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Witch.needGold && GlobalVar.Arm_Witch<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
		else if(initType==8)
		{
			if(GlobalVar.myGold>=ArmyManager.Royal_Knight.needGold && GlobalVar.Arm_Royal_Knight<MAXLV)
			{
				GlobalVar.myGold -= ArmyManager.Royal_Knight.needGold;
				GlobalVar.Arm_Royal_Knight++;
				ArmyManager.setValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}
			else if(GlobalVar.myGold<ArmyManager.Royal_Knight.needGold && GlobalVar.Arm_Royal_Knight<MAXLV)
			{
				dobuy();
			}
			else
			{
				closeTit();
			}
		}
	}

	/// <summary>
	/// Leaves gold and level unchanged and runs the same closing path as a finished upgrade.
	/// </summary>
	void doBack()
	{
		closeTit();
	}

	void closeTit()
	{
		// Set before the tween starts, so a tap on upgrade during the 0.6 seconds of shrinking
		// returns early.
		isclosing = true;
		// When the shrink ends, iTween calls Behitdone on this gameObject by name, so that method
		// name must stay as it is.
		iTween.ScaleTo(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo", 
		                                          "onComplete", "Behitdone", "onCompleteTarget", gameObject));
	}

	void Behitdone()
	{
		// basewin is null only if Start never ran, so re-enabling is skipped rather than failing.
		if(basewin!=null)
			basewin.enabled = true;
		// Destroying this object also ends the refreshValue chain, so no refresh runs after the
		// pop-up is gone.
		Destroy(this.gameObject);
	}
}
