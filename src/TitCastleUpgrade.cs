/*
 * Runs a popup that shows one castle structure's current and next level and upgrades it for gold.
 * Start turns off the BaseCamera's UICamera, grows the panel in and starts refreshValue.
 * refreshValue fills the labels and the button from GlobalVar and CastleManager, sets MAXLV for
 * the chosen structure, and repeats every second. doupgrade then spends gold and raises the level,
 * opens the shop when gold is short, or just closes at the top level. closeTit shrinks the panel
 * and sets isclosing, and Behitdone turns the base camera back on and destroys the panel.
 */
using UnityEngine;
using System.Collections;

public class TitCastleUpgrade : MonoBehaviour {
	/// <summary>
	/// Found by name in Start and disabled there so the UI behind the popup stops taking input;
	/// Behitdone turns it back on just before the panel is destroyed.
	/// </summary>
	UICamera basewin;
	public GameObject pn;
	public UISprite icon;
	public UISprite  txtname;
	public UILabel  lvF;
	public UILabel  lvT;
	public UILabel  AF;
	public UILabel  AT;
	public UILabel  HF;
	public UILabel  HT;
	public UILabel  MF;
	public UILabel  MT;
	public UILabel  upgload;
	public UISprite text;
	public UISprite tioc;
	public UISprite tioc1;
	public UISlicedSprite buybg ;
	public AudioClip uplvsound;
	public UISprite	 hFM;
	public UISprite	 hTM;
	public UISprite	 jiantou;
	public UISprite	 Lvto;
	public UISprite	 AicoT;
	public UISprite	 HicoT;
	
	private AudioSource AS;
	
	/// <summary>
	/// Starts at 9, but every refresh pass overwrites it with the chosen structure's own MAXLV.
	/// doupgrade compares levels against whatever the latest pass stored, and the first pass runs
	/// inside Start, before any tap.
	/// </summary>
	private int MAXLV = 9;
	/// <summary>
	/// The button's sprite name as set on the prefab, read in Start before any pass can replace it
	/// with the buy-coins, first-buy or okBtn art.
	/// </summary>
	string upgradebg;
	/// <summary>
	/// Set by closeTit and never cleared, because the panel is destroyed when the closing tween
	/// ends.
	/// </summary>
	bool isclosing;
	/// <summary>
	/// Compared against CastleEnum values to pick the structure shown and upgraded; a value
	/// matching none leaves the prefab's labels as they are and makes doupgrade do nothing.
	/// </summary>
	public int initType;
	//0 CastleGate
	//1 Renkou
	//2 ArcherTower
	//3 WitchTower
	//4 YinbiBase
	void Awake(){  
		// On screens taller than 480 pixels, switches on automatic mode for the UIRoot on this
		// object; at 480 or less the setting is left alone.
		if(Screen.height>480){
			UIRoot uiRoot=(UIRoot)gameObject.GetComponent("UIRoot");
			uiRoot.automatic=true;
		}
	}
	// Use this for initialization
	void Start () {
		basewin = (UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
		basewin.enabled=false;
		// Grows the panel from zero scale to its set size over 0.6 seconds; closeTit plays the
		// same ease in reverse.
		iTween.ScaleFrom(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));
		// The upgrade sound plays through this source on another object, so it can keep playing
		// after the panel is destroyed.
		AS=(AudioSource)GameObject.Find("UI Root (2D)").GetComponent("AudioSource");
		upgradebg=buybg.spriteName;
		StartCoroutine(refreshValue()); 
	}
	/// <summary>
	/// Redraws the panel for the structure named by initType, waits one second and starts a fresh
	/// copy of itself, so the display follows changes in gold and level until the GameObject is
	/// destroyed. Gold below the cost swaps the button to the localized buy-coins art and hides the
	/// cost. A level at or above MAXLV hides the next-level widgets and shows okBtn. For example,
	/// level 3 with MAXLV 9 shows 3 to 4 with the attack from LevelAndGold[4], while level 9 takes
	/// the top-level branch.
	/// </summary>
	IEnumerator refreshValue(){
		// Each pass starts from the button's own art, kept in Start.
		buybg.spriteName=upgradebg;
		if(initType==(int)CastleEnum.CastleGate){
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			tioc.spriteName="Hico";
			tioc1.spriteName="Hico";
			// This check runs before the top-level test below, so at the top level okBtn replaces
			// the buy-coins art.
			if(GlobalVar.myGold<CastleManager.CastleGate.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoCastlegate";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtCastlegate");
			lvF.text=GlobalVar.CastleGateLever.ToString();
			lvT.text=(GlobalVar.CastleGateLever+1).ToString();
			AF.text=CastleManager.CastleGate.attackValue.ToString();
			MAXLV=CastleManager.CastleGate.MAXLV;
			upgload.text=CastleManager.CastleGate.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textCastlegate");
			// LevelAndGold is indexed at level + 1 only below the top level, so the highest entry
			// read is MAXLV.
			if(GlobalVar.CastleGateLever<MAXLV){
				AT.text=CastleManager.CastleGate.LevelAndGold[GlobalVar.CastleGateLever+1].Attack.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)CastleEnum.RenKou){
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			tioc.spriteName="RKico";
			tioc1.spriteName="RKico";
			if(GlobalVar.myGold<CastleManager.Renkou.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoRenkou";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtRenkou");
			lvF.text=GlobalVar.RenkouLever.ToString();
			lvT.text=(GlobalVar.RenkouLever+1).ToString();
			AF.text=CastleManager.Renkou.attackValue.ToString();
			MAXLV=CastleManager.Renkou.MAXLV;
			upgload.text=CastleManager.Renkou.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textRenkou");
			if(GlobalVar.RenkouLever<MAXLV){
				AT.text=CastleManager.Renkou.LevelAndGold[GlobalVar.RenkouLever+1].Attack.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)CastleEnum.ArcherTower){
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			if(GlobalVar.myGold<CastleManager.ArcherTower.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoAtower";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtAtower");
			lvF.text=GlobalVar.ArcherTowerLever.ToString();
			lvT.text=(GlobalVar.ArcherTowerLever+1).ToString();
			// In PvP the archer tower's attack is shown at 60 percent, e.g. 50 shows
			// as 30; only the displayed text changes.
			if(GlobalVar.NowMode!=(int)GameMode.PvP)
				AF.text=CastleManager.ArcherTower.attackValue.ToString();
			else
				AF.text=(CastleManager.ArcherTower.attackValue*0.6f).ToString();
			MAXLV=CastleManager.ArcherTower.MAXLV;
			upgload.text=CastleManager.ArcherTower.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textAtower");
			if(GlobalVar.ArcherTowerLever<MAXLV){
				// A level of -1 marks a tower not yet bought: the current level shows as 1, the
				// next-level widgets are hidden, the button gets the localized first-buy art and
				// AT is left unfilled.
				if(GlobalVar.ArcherTowerLever==-1){
					lvF.text="1";
					jiantou.gameObject.SetActive(false);
					Lvto.gameObject.SetActive(false);
					AicoT.gameObject.SetActive(false);
					HicoT.gameObject.SetActive(false);
					buybg.spriteName=GlobalVar.gLanguageStr("FbuyBtn");
				}else{
					if(GlobalVar.NowMode!=(int)GameMode.PvP)
						AT.text=CastleManager.ArcherTower.LevelAndGold[GlobalVar.ArcherTowerLever+1].Attack.ToString();
					else
						AT.text=(CastleManager.ArcherTower.LevelAndGold[GlobalVar.ArcherTowerLever+1].Attack*0.6f).ToString();
				}
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)CastleEnum.WitchTower){
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			if(GlobalVar.myGold<CastleManager.WitchTower.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoWtower";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtWtower");
			lvF.text=GlobalVar.WitchTowerLever.ToString();
			lvT.text=(GlobalVar.WitchTowerLever+1).ToString();
			// In PvP the witch tower's attack is shown at half, e.g. 80 shows as 40.
			if(GlobalVar.NowMode!=(int)GameMode.PvP)
				AF.text=CastleManager.WitchTower.attackValue.ToString();
			else
				AF.text=(CastleManager.WitchTower.attackValue*0.5f).ToString();
			MAXLV=CastleManager.WitchTower.MAXLV;
			upgload.text=CastleManager.WitchTower.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textWtower");
			if(GlobalVar.WitchTowerLever<MAXLV){
				if(GlobalVar.WitchTowerLever==-1){
					lvF.text="1";
					jiantou.gameObject.SetActive(false);
					Lvto.gameObject.SetActive(false);
					AicoT.gameObject.SetActive(false);
					HicoT.gameObject.SetActive(false);
					buybg.spriteName=GlobalVar.gLanguageStr("FbuyBtn");
				}else{
					if(GlobalVar.NowMode!=(int)GameMode.PvP)
						AT.text=CastleManager.WitchTower.LevelAndGold[GlobalVar.WitchTowerLever+1].Attack.ToString();
					else
						AT.text=(CastleManager.WitchTower.LevelAndGold[GlobalVar.WitchTowerLever+1].Attack*0.5f).ToString();
				}
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)CastleEnum.Prolificacy){
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			tioc.gameObject.SetActive(false);
			tioc1.gameObject.SetActive(false);
			// This case reads CastleManager.YinbiBase and GlobalVar.YinbiLeverBase, and it hides
			// both tick icons instead of giving them a sprite.
			if(GlobalVar.myGold<CastleManager.YinbiBase.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoProli";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtProli");
			lvF.text=GlobalVar.YinbiLeverBase.ToString();
			lvT.text=(GlobalVar.YinbiLeverBase+1).ToString();
			MAXLV=CastleManager.YinbiBase.MAXLV;
			upgload.text=CastleManager.YinbiBase.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textProli");
			if(GlobalVar.YinbiLeverBase<MAXLV){
				AT.text=CastleManager.YinbiBase.LevelAndGold[GlobalVar.YinbiLeverBase+1].Attack.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		
		// Each pass starts a new coroutine and lets the current one end, so only one refresh loop
		// is running at a time.
		yield return new WaitForSeconds(1f);
		StartCoroutine(refreshValue());
	}	
	/// <summary>
	/// Loads the shop panel from Resources and keeps it in GlobalVar.shopObj. This panel stays
	/// open, so a gold change made in the meantime shows up on the next refresh pass.
	/// </summary>
	void dobuy(){
		GlobalVar.shopObj=(GameObject)Instantiate(Resources.Load("UI/ShopPanl"));
	}
	/// <summary>
	/// Handles three cases for the structure chosen by initType: enough gold below the top level
	/// upgrades, too little gold below the top level opens the shop, and the top level only closes
	/// the panel. For example, with 500 gold, a cost of 300 and level 2 of 9, gold drops to 200,
	/// the level becomes 3 and the panel closes.
	/// </summary>
	void doupgrade(){
		// A tap while the panel is closing does nothing, so one panel upgrades once.
		if(isclosing)
			return;
		if(initType==(int)CastleEnum.CastleGate){
			if(GlobalVar.myGold>=CastleManager.CastleGate.needGold&&GlobalVar.CastleGateLever<MAXLV){
				GlobalVar.myGold-=CastleManager.CastleGate.needGold;
				GlobalVar.CastleGateLever++;
				// setCasValue and saveslot run only after both gold and level have been updated;
				// the sound plays after closeTit has started the exit tween.
				CastleManager.setCasValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<CastleManager.CastleGate.needGold&&GlobalVar.CastleGateLever<MAXLV){
				dobuy();
			}else{
				closeTit();
			} 
		}else if(initType==(int)CastleEnum.RenKou){
			if(GlobalVar.myGold>=CastleManager.Renkou.needGold&&GlobalVar.RenkouLever<MAXLV){
				GlobalVar.myGold-=CastleManager.Renkou.needGold;
				GlobalVar.RenkouLever++;
				CastleManager.setCasValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<CastleManager.Renkou.needGold&&GlobalVar.RenkouLever<MAXLV){
				dobuy();
			}else{
				closeTit();
			}
		}else if(initType==(int)CastleEnum.ArcherTower){
			if(GlobalVar.myGold>=CastleManager.ArcherTower.needGold&&GlobalVar.ArcherTowerLever<MAXLV){
				GlobalVar.myGold-=CastleManager.ArcherTower.needGold;
				// An unbought tower at -1 goes straight to level 1, not 0, which matches the level
				// 1 that the refresh shows for it.
				if(GlobalVar.ArcherTowerLever==-1)
					GlobalVar.ArcherTowerLever=1;
				else
					GlobalVar.ArcherTowerLever++;
				CastleManager.setCasValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<CastleManager.ArcherTower.needGold&&GlobalVar.ArcherTowerLever<MAXLV){
				dobuy();
			}else{
				closeTit();
			}
		}else if(initType==(int)CastleEnum.WitchTower){
			if(GlobalVar.myGold>=CastleManager.WitchTower.needGold&&GlobalVar.WitchTowerLever<MAXLV){
				GlobalVar.myGold-=CastleManager.WitchTower.needGold;
				if(GlobalVar.WitchTowerLever==-1)
					GlobalVar.WitchTowerLever=1;
				else
					GlobalVar.WitchTowerLever++;
				CastleManager.setCasValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<CastleManager.WitchTower.needGold&&GlobalVar.WitchTowerLever<MAXLV){
				dobuy();
			}else{
				closeTit();
			}
		}else if(initType==(int)CastleEnum.Prolificacy){
			if(GlobalVar.myGold>=CastleManager.YinbiBase.needGold&&GlobalVar.YinbiLeverBase<MAXLV){
				GlobalVar.myGold-=CastleManager.YinbiBase.needGold;
				GlobalVar.YinbiLeverBase++;
				CastleManager.setCasValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<CastleManager.YinbiBase.needGold&&GlobalVar.YinbiLeverBase<MAXLV){
				dobuy();
			}else{
				closeTit();
			}
		}
	}
	void doBack(){
		closeTit();
	}
	/// <summary>
	/// Sets isclosing before the 0.6-second shrink so later doupgrade taps are ignored, and has
	/// iTween call Behitdone on this GameObject once the tween completes.
	/// </summary>
	void closeTit(){
		isclosing=true;
		iTween.ScaleTo(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo","onComplete","Behitdone","onCompleteTarget",this.gameObject));
	}
	
	/// <summary>
	/// Turns input back on for the base UI camera if it was found, then destroys the panel, which
	/// also stops the refresh loop.
	/// </summary>
	void Behitdone(){
		if(basewin!=null)
			basewin.enabled=true;
		Destroy(gameObject);
	}
}
