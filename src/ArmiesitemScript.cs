/*
 * Shows one army unit's upgrade card: thisChact decides which GlobalVar level and ArmyManager
 * stats fill its name, icon, level, attack, life and gold labels. While the card is enabled,
 * refreshValue runs again once a second, so it follows level changes made elsewhere. A level of
 * zero gives the card its locked look through dplock, and a later nonzero level brings the hidden
 * widgets back through unlock. Clicking an unlocked card opens a TitArmyUpgrade from the theobj
 * prefab and passes it the unit's index in ttpye.
 */
using UnityEngine;
using System.Collections;

public class ArmiesitemScript : MonoBehaviour {
	public CharecterEnum thisChact;
	public UISprite CName;
	public UILabel lv;
	public UILabel attackValue;
	public UILabel LiveValue;
	public UILabel needGold;
	public UISprite ico;
	public UISprite hideLv;
	public UISprite hideAico;
	public UISprite hideHico;
	public GameObject hideupbtn;
	public UISprite txtunlock;
	public UILabel unlockt;
	public UISprite Walockico;
	/// <summary>
	/// Level read from GlobalVar for this unit; 0 means locked, and 10 or more shows MAX.
	/// </summary>
	int nowlv=0;
	/// <summary>
	/// Wave shown on the locked card's label; it stays 0 until Start or refreshValue reads it from
	/// ArmyManager.
	/// </summary>
	int unlockwv=0;
	TitArmyUpgrade trgt;
	public GameObject theobj;
	/// <summary>
	/// Index handed to TitArmyUpgrade.initType, set in refreshValue from 0 for Swordsman through 8
	/// for Royal_Knight, in the order of the branches.
	/// </summary>
	int ttpye=0;
	/// <summary>
	/// Unity runs OnEnable before Start, so the first pass of refreshValue, up to its yield,
	/// happens before this; Swordsman and Pikeman get their unlock wave only here, because
	/// refreshValue never reads it for them.
	/// </summary>
	void Start(){
		if(thisChact==CharecterEnum.Swordsman){
			CName.spriteName=GlobalVar.gLanguageStr("TxtSwMan");
			nowlv=GlobalVar.Arm_Swordsman;
			unlockwv=ArmyManager.Swordsman.unlockwv;
		}else if(thisChact==CharecterEnum.Pikeman){
			CName.spriteName=GlobalVar.gLanguageStr("TxtPkMan");
			nowlv=GlobalVar.Arm_Pikeman;
			unlockwv=ArmyManager.Pikeman.unlockwv;
		}else if(thisChact==CharecterEnum.Archer){
			CName.spriteName=GlobalVar.gLanguageStr("TxtArcher");
			nowlv=GlobalVar.Arm_Archer;
			unlockwv=ArmyManager.Archer.unlockwv;
			
		}else if(thisChact==CharecterEnum.Armored_Swordsman){
			CName.spriteName=GlobalVar.gLanguageStr("TxtASwMan");
			nowlv=GlobalVar.Arm_Armored_Swordsman;
			unlockwv=ArmyManager.Armored_Swordsman.unlockwv;
		}else if(thisChact==CharecterEnum.Warlock){
			CName.spriteName=GlobalVar.gLanguageStr("TxtWlock");
			// Warlock's second stat icon uses a different sprite; refreshValue sets it again on
			// each pass.
			hideAico.spriteName="Hicoadd";
			nowlv=GlobalVar.Arm_Warlock;
			unlockwv=ArmyManager.Warlock.unlockwv;
		}else if(thisChact==CharecterEnum.Cavalry){
			CName.spriteName=GlobalVar.gLanguageStr("TxtCavalry");
			nowlv=GlobalVar.Arm_Cavalry;
			unlockwv=ArmyManager.Cavalry.unlockwv;
		}else if(thisChact==CharecterEnum.Royal_Guards){
			CName.spriteName=GlobalVar.gLanguageStr("TxtRguards");
			nowlv=GlobalVar.Arm_Royal_Guards;
			unlockwv=ArmyManager.Royal_Guards.unlockwv;
		}else if(thisChact==CharecterEnum.Witch){
			CName.spriteName=GlobalVar.gLanguageStr("TxtWitch");
			nowlv=GlobalVar.Arm_Witch;
			unlockwv=ArmyManager.Witch.unlockwv;
		}else if(thisChact==CharecterEnum.Royal_Knight){
			CName.spriteName=GlobalVar.gLanguageStr("TxtRknight");
			nowlv=GlobalVar.Arm_Royal_Knight;
			unlockwv=ArmyManager.Royal_Knight.unlockwv;
		}
	}
	void OnEnable(){
		StartCoroutine(refreshValue());
	}
	/// <summary>
	/// Each pass reads the level again, so a unit unlocked or upgraded elsewhere shows within a
	/// second; every branch follows the same steps and differs only in its keys, sprites and ttpye.
	/// </summary>
	IEnumerator refreshValue(){
		if(thisChact==CharecterEnum.Swordsman){
			nowlv=GlobalVar.Arm_Swordsman;
			if(nowlv>0){
			// unlock must run before ico is overwritten, because it restores the hidden widgets
			// only while ico still holds the lock sprite.
			unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtSwMan");
			ico.spriteName="icoSwMan";
			lv.text=(GlobalVar.Arm_Swordsman).ToString();
			attackValue.text=ArmyManager.Swordsman.attackValue.ToString();
			LiveValue.text=ArmyManager.Swordsman.liveValue.ToString();
			needGold.text=ArmyManager.Swordsman.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=0;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Pikeman){
			nowlv=GlobalVar.Arm_Pikeman;
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtPkMan");
			ico.spriteName="icoPkMan";
			lv.text=(GlobalVar.Arm_Pikeman).ToString();
			attackValue.text=ArmyManager.Pikeman.attackValue.ToString();
			LiveValue.text=ArmyManager.Pikeman.liveValue.ToString();
			needGold.text=ArmyManager.Pikeman.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=1;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Archer){
			nowlv=GlobalVar.Arm_Archer;
			unlockwv=ArmyManager.Archer.unlockwv;
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtArcher");
			ico.spriteName="icoArcher";
			lv.text=(GlobalVar.Arm_Archer).ToString();
			attackValue.text=ArmyManager.Archer.attackValue.ToString();
			LiveValue.text=ArmyManager.Archer.liveValue.ToString();
			needGold.text=ArmyManager.Archer.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=2;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Armored_Swordsman){
			nowlv=GlobalVar.Arm_Armored_Swordsman;
			unlockwv=ArmyManager.Armored_Swordsman.unlockwv;
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtASwMan");
			ico.spriteName="icoASwMan";
			lv.text=(GlobalVar.Arm_Armored_Swordsman).ToString();
			attackValue.text=ArmyManager.Armored_Swordsman.attackValue.ToString();
			LiveValue.text=ArmyManager.Armored_Swordsman.liveValue.ToString();
			needGold.text=ArmyManager.Armored_Swordsman.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=3;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Warlock){
			nowlv=GlobalVar.Arm_Warlock;
			unlockwv=ArmyManager.Warlock.unlockwv;
			hideAico.spriteName="Hicoadd";
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtWlock");
			ico.spriteName="icoWlock";
			lv.text=(GlobalVar.Arm_Warlock).ToString();
			attackValue.text=ArmyManager.Warlock.attackValue.ToString();
			LiveValue.text=ArmyManager.Warlock.liveValue.ToString();
			needGold.text=ArmyManager.Warlock.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=4;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Cavalry){
			nowlv=GlobalVar.Arm_Cavalry;
			unlockwv=ArmyManager.Cavalry.unlockwv;
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtCavalry");
			ico.spriteName="icoCavalry";
			lv.text=(GlobalVar.Arm_Cavalry).ToString();
			attackValue.text=ArmyManager.Cavalry.attackValue.ToString();
			LiveValue.text=ArmyManager.Cavalry.liveValue.ToString();
			needGold.text=ArmyManager.Cavalry.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=5;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Royal_Guards){
			nowlv=GlobalVar.Arm_Royal_Guards;
			unlockwv=ArmyManager.Royal_Guards.unlockwv;
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtRguards");
			ico.spriteName="icoRguards";
			lv.text=(GlobalVar.Arm_Royal_Guards).ToString();
			attackValue.text=ArmyManager.Royal_Guards.attackValue.ToString();
			LiveValue.text=ArmyManager.Royal_Guards.liveValue.ToString();
			needGold.text=ArmyManager.Royal_Guards.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=6;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Witch){
			nowlv=GlobalVar.Arm_Witch;
			unlockwv=ArmyManager.Witch.unlockwv;
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtWitch");
			ico.spriteName="icoWitch";
			lv.text=(GlobalVar.Arm_Witch).ToString();
			attackValue.text=ArmyManager.Witch.attackValue.ToString();
			LiveValue.text=ArmyManager.Witch.liveValue.ToString();
			needGold.text=ArmyManager.Witch.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=7;
			}else{
				dplock();
			}
		}else if(thisChact==CharecterEnum.Royal_Knight){
			nowlv=GlobalVar.Arm_Royal_Knight;
			unlockwv=ArmyManager.Royal_Knight.unlockwv;
			if(nowlv>0){
				unlock();
			CName.spriteName=GlobalVar.gLanguageStr("TxtRknight");
			ico.spriteName="icoRknight";
			lv.text=(GlobalVar.Arm_Royal_Knight).ToString();
			attackValue.text=ArmyManager.Royal_Knight.attackValue.ToString();
			LiveValue.text=ArmyManager.Royal_Knight.liveValue.ToString();
			needGold.text=ArmyManager.Royal_Knight.needGold.ToString();
			txtunlock.gameObject.SetActive(false);
			ttpye=8;
			}else{
				dplock();
			}
		}
		// Checked after the branch for every unit: at level 10 or above the level label reads MAX,
		// is rescaled, and the upgrade button is hidden.
		if(nowlv>=10){
			lv.text="MAX";
			lv.transform.localScale=new Vector3(0.2f,0.7f,1);
			hideupbtn.gameObject.SetActive(false);
		}
		// Waits one second and then starts a fresh pass instead of looping; disabling the object
		// stops the chain, and OnEnable starts a new one.
		yield return new WaitForSeconds(1);
		StartCoroutine(refreshValue());
	}
	void unlock(){
		// The lock sprite on ico serves as the locked flag, so the widgets come back only on the
		// change from locked to unlocked.
		if(ico.spriteName=="Mag_unlockico"){
			
			hideLv.gameObject.SetActive(true);
			hideAico.gameObject.SetActive(true);
			hideHico.gameObject.SetActive(true);
			hideupbtn.gameObject.SetActive(true);
		}
	}
	void dplock(){
		// This sprite also marks the card as locked for unlock and OnClick, which both test ico
		// for it.
		ico.spriteName="Mag_unlockico";
		hideLv.gameObject.SetActive(false);
		hideAico.gameObject.SetActive(false);
		hideHico.gameObject.SetActive(false);
		hideupbtn.gameObject.SetActive(false);
		txtunlock.spriteName=GlobalVar.gLanguageStr("Txtunlock");
		txtunlock.gameObject.SetActive(true);
		// The wave is written only when the label is empty or still reads Wave0. The first pass
		// can run before Start has set unlockwv and write Wave0; a later pass then replaces it, so
		// unlockwv 5 gives Wave5.
		if(unlockt.text==string.Empty||unlockt.text=="Wave0"){
			unlockt.text="Wave"+unlockwv.ToString();
		}
	}
	void OnClick(){
		// Locked cards ignore clicks.
		if(ico.spriteName!="Mag_unlockico"){
			GameObject _theobj=(GameObject)Instantiate(theobj);
			// initType is set right after Instantiate, so it is in place before the new object's
			// Start runs.
			trgt=(TitArmyUpgrade)_theobj.GetComponent("TitArmyUpgrade");
			trgt.initType=ttpye;
		}
	}
}
