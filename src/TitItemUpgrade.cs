/*
 * Runs a popup that shows one item's current and next level and upgrades it for gold. Start turns
 * off the BaseCamera's UICamera, grows the panel in and starts refreshValue. refreshValue fills
 * the labels from GlobalVar and ItemManager, sets MAXLV for the chosen item and repeats every
 * second. doupgrade spends gold and raises the level, opens the shop when gold is short, or closes
 * the panel. The Standby item is only displayed, and its button only closes. closeTit shrinks the
 * panel, and Behitdone turns the base camera back on and destroys the panel.
 */
using UnityEngine;
using System.Collections;

public class TitItemUpgrade : MonoBehaviour {
	/// <summary>
	/// Disabled in Start so the UI behind the popup stops taking input, and turned back on by
	/// Behitdone before the panel is destroyed.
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
	/// Starts at 9, but each refresh pass overwrites it with the chosen item's MAXLV, and doupgrade
	/// relies on the value from the latest pass.
	/// </summary>
	private int MAXLV = 9;
	string upgradebg;
	/// <summary>
	/// Set by closeTit and never cleared, because the panel is destroyed at the end of the closing
	/// tween.
	/// </summary>
	bool isclosing;
	/// <summary>
	/// Compared against ItemEnum values; a value matching none leaves the prefab's labels unchanged
	/// and makes doupgrade do nothing.
	/// </summary>
	public int initType;
	//0 MysteryWater
	//1 Flurry
	//2 Souls
	//3 Standby
	//4 Boulder
	void Awake(){  
		// Automatic UIRoot mode is switched on only for screens taller than 480 pixels.
		if(Screen.height>480){
			UIRoot uiRoot=(UIRoot)gameObject.GetComponent("UIRoot");
			uiRoot.automatic=true;
		}
	}
	// Use this for initialization
	void Start () {
		basewin = (UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
		basewin.enabled=false;
		iTween.ScaleFrom(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));
		// The sound source sits on another object, so the upgrade sound can outlive this panel.
		AS=(AudioSource)GameObject.Find("UI Root (2D)").GetComponent("AudioSource");
		upgradebg=buybg.spriteName;
		StartCoroutine(refreshValue()); 
	}
	/// <summary>
	/// Redraws the panel for the item named by initType, waits one second and restarts itself, so
	/// changes in gold or level show within a second. Gold below the cost shows the buy-coins art
	/// and hides the cost. A level at or above MAXLV hides the next-level widgets and shows okBtn.
	/// For example, level 4 with MAXLV 9 shows 4 to 5 and reads LevelAndGold[5].
	/// </summary>
	IEnumerator refreshValue(){
		// Each pass starts from the button's own art, kept in Start.
		buybg.spriteName=upgradebg;
		if(initType==(int)ItemEnum.iMysteryWater){
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			tioc.spriteName="Micoadd";
			tioc1.spriteName="Micoadd";
			// Checked before the top-level test, so okBtn wins over the buy-coins art at the top
			// level.
			if(GlobalVar.myGold<ItemManager.iMysteryWater.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoWater";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtWater");
			lvF.text=GlobalVar.Itm_MysteryWaterLevel.ToString();
			lvT.text=(GlobalVar.Itm_MysteryWaterLevel+1).ToString();
			AF.text=ItemManager.iMysteryWater.attackValue.ToString();
			MAXLV=ItemManager.iMysteryWater.MAXLV;
			upgload.text=ItemManager.iMysteryWater.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textWater");
			// Entry level + 1 is read only below MAXLV, so the highest index used is MAXLV.
			if(GlobalVar.Itm_MysteryWaterLevel<MAXLV){
				AT.text=ItemManager.iMysteryWater.LevelAndGold[GlobalVar.Itm_MysteryWaterLevel+1].Attack.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)ItemEnum.iFlurry){
			// Flurry and Souls fill a second row: AF and AT show the attack multiplier as a
			// percentage, HF and HT show stime, and hFM and hTM get the Tico sprite.
			tioc.spriteName="Hjicoadd";
			tioc1.spriteName="Hjicoadd";
			hFM.spriteName="Tico";
			hTM.spriteName="Tico";
			if(GlobalVar.myGold<ItemManager.iFlurry.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoFlurry";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtFlurry");
			lvF.text=GlobalVar.Itm_FlurryLevel.ToString();
			lvT.text=(GlobalVar.Itm_FlurryLevel+1).ToString();
			// The multiplier is shown as its excess over 1 in percent; for example, 1.5 gives (1.5
			// - 1) * 100 = 50, shown as "50%".
			AF.text=(ItemManager.iFlurry.attackValue-1.0f)*100.0f+"%";
			HF.text=ItemManager.iFlurry.stime.ToString();
			MAXLV=ItemManager.iFlurry.MAXLV;
			upgload.text=ItemManager.iFlurry.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textFlurry");
			if(GlobalVar.Itm_FlurryLevel<MAXLV){
				AT.text=(ItemManager.iFlurry.LevelAndGold[GlobalVar.Itm_FlurryLevel+1].Attack-1.0f)*100.0f+"%";
				HT.text=ItemManager.iFlurry.LevelAndGold[GlobalVar.Itm_FlurryLevel+1].stime.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)ItemEnum.iSpartanSouls){
			tioc.spriteName="Llicoadd";
			tioc1.spriteName="Llicoadd";
			hFM.spriteName="Tico";
			hTM.spriteName="Tico";
			if(GlobalVar.myGold<ItemManager.iSpartanSouls.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoSouls";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtSouls");
			lvF.text=GlobalVar.Itm_SpartanSoulsLevel.ToString();
			lvT.text=(GlobalVar.Itm_SpartanSoulsLevel+1).ToString();
			AF.text=(ItemManager.iSpartanSouls.attackValue-1.0f)*100.0f+"%";
			HF.text=ItemManager.iSpartanSouls.stime.ToString();
			MAXLV=ItemManager.iSpartanSouls.MAXLV;
			upgload.text=ItemManager.iSpartanSouls.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textSouls");
			if(GlobalVar.Itm_SpartanSoulsLevel<MAXLV){
				AT.text=(ItemManager.iSpartanSouls.LevelAndGold[GlobalVar.Itm_SpartanSoulsLevel+1].Attack-1.0f)*100.0f+"%";
				HT.text=ItemManager.iSpartanSouls.LevelAndGold[GlobalVar.Itm_SpartanSoulsLevel+1].stime.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)ItemEnum.iStandby){
			// Standby shows only its current level and text. It sets no cost, next level or
			// attack, and its button sprite changes only at the top level.
			tioc.gameObject.SetActive(false);
			tioc1.gameObject.SetActive(false);
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			icon.spriteName="icoStandby";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtStandby");
			lvF.text=GlobalVar.Itm_StandbyLevel.ToString();
			MAXLV=ItemManager.iStandby.MAXLV;
			text.spriteName=GlobalVar.gLanguageStr("textStandby");
			if(GlobalVar.Itm_StandbyLevel<MAXLV){
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}else if(initType==(int)ItemEnum.iBoulder){
			hFM.gameObject.SetActive(false);
			hTM.gameObject.SetActive(false);
			if(GlobalVar.myGold<ItemManager.iBoulder.needGold){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
			icon.spriteName="icoBoulder";
			txtname.spriteName=GlobalVar.gLanguageStr("TxtBoulder");
			lvF.text=GlobalVar.Itm_BoulderLevel.ToString();
			lvT.text=(GlobalVar.Itm_BoulderLevel+1).ToString();
			// In PvP the boulder's attack is shown at half, e.g. 120 shows as 60.
			if(GlobalVar.NowMode!=(int)GameMode.PvP)
				AF.text=ItemManager.iBoulder.attackValue.ToString();
			else
				AF.text=(ItemManager.iBoulder.attackValue*0.5f).ToString();
			MAXLV=ItemManager.iBoulder.MAXLV;
			upgload.text=ItemManager.iBoulder.needGold.ToString();
			text.spriteName=GlobalVar.gLanguageStr("textBoulder");
			if(GlobalVar.Itm_BoulderLevel<MAXLV){
				if(GlobalVar.NowMode!=(int)GameMode.PvP)
					AT.text=ItemManager.iBoulder.LevelAndGold[GlobalVar.Itm_BoulderLevel+1].Attack.ToString();
				else
					AT.text=(ItemManager.iBoulder.LevelAndGold[GlobalVar.Itm_BoulderLevel+1].Attack*0.5f).ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				buybg.spriteName="okBtn";
				upgload.gameObject.SetActive(false);
			}
		}
		// A new coroutine replaces the current one on each pass, keeping a single refresh loop
		// alive.
		yield return new WaitForSeconds(1f);
		StartCoroutine(refreshValue());
	}	
	/// <summary>
	/// Opens the shop panel on top without closing this one, so a later change in gold is picked up
	/// by the refresh loop.
	/// </summary>
	void dobuy(){
		GlobalVar.shopObj=(GameObject)Instantiate(Resources.Load("UI/ShopPanl"));
	}

	/// <summary>
	/// For each upgradable item, enough gold below the top level upgrades, too little gold below
	/// the top level opens the shop, and the top level just closes. For example, with 300 gold, a
	/// cost of 300 and level 8 of 9, gold becomes 0, the level becomes 9 and the panel closes.
	/// </summary>
	void doupgrade(){
		// A tap while the panel is closing does nothing, so one panel upgrades once.
		if(isclosing)
			return;
		if(initType==(int)ItemEnum.iMysteryWater){
			if(GlobalVar.myGold>=ItemManager.iMysteryWater.needGold&&GlobalVar.Itm_MysteryWaterLevel<MAXLV){
				GlobalVar.myGold-=ItemManager.iMysteryWater.needGold;
				GlobalVar.Itm_MysteryWaterLevel++;
				// setItmValue and saveslot are called only after gold and level have both changed.
				ItemManager.setItmValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<ItemManager.iMysteryWater.needGold&&GlobalVar.Itm_MysteryWaterLevel<MAXLV){
				dobuy();
			}else{
				closeTit();
			}
		}
		if(initType==(int)ItemEnum.iFlurry){
			if(GlobalVar.myGold>=ItemManager.iFlurry.needGold&&GlobalVar.Itm_FlurryLevel<MAXLV){
				GlobalVar.myGold-=ItemManager.iFlurry.needGold;
				GlobalVar.Itm_FlurryLevel++;
				ItemManager.setItmValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<ItemManager.iFlurry.needGold&&GlobalVar.Itm_FlurryLevel<MAXLV){
				dobuy();
			}else{
				closeTit();
			}
		}
		if(initType==(int)ItemEnum.iSpartanSouls){
			if(GlobalVar.myGold>=ItemManager.iSpartanSouls.needGold&&GlobalVar.Itm_SpartanSoulsLevel<MAXLV){
				GlobalVar.myGold-=ItemManager.iSpartanSouls.needGold;
				GlobalVar.Itm_SpartanSoulsLevel++;
				ItemManager.setItmValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<ItemManager.iSpartanSouls.needGold&&GlobalVar.Itm_SpartanSoulsLevel<MAXLV){
				dobuy();
			}else{
				closeTit();
			}
		}
		// Standby is never upgraded here; every tap on it only closes the panel.
		if(initType==(int)ItemEnum.iStandby){
			closeTit();
		}
		if(initType==(int)ItemEnum.iBoulder){
			if(GlobalVar.myGold>=ItemManager.iBoulder.needGold&&GlobalVar.Itm_BoulderLevel<MAXLV){
				GlobalVar.myGold-=ItemManager.iBoulder.needGold;
				GlobalVar.Itm_BoulderLevel++;
				ItemManager.setItmValue();
				GameManager.saveslot();
				closeTit();
				AS.PlayOneShot(uplvsound);
			}else if(GlobalVar.myGold<ItemManager.iBoulder.needGold&&GlobalVar.Itm_BoulderLevel<MAXLV){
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
	/// Sets isclosing so taps during the 0.6-second shrink are ignored, then has iTween call
	/// Behitdone on this GameObject when the shrink finishes.
	/// </summary>
	void closeTit(){
		isclosing=true;
		iTween.ScaleTo(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo","onComplete","Behitdone","onCompleteTarget",this.gameObject));
	}

	/// <summary>
	/// Turns the base UI camera back on if it was found, then destroys the panel, which ends the
	/// refresh loop.
	/// </summary>
	void Behitdone(){
		if(basewin!=null)
			basewin.enabled=true;
		Destroy(gameObject);
	}
}
