/*
 * Shows one item row of an upgrade list, picked by thisItm from five items, and keeps it matched
 * to GlobalVar levels and ItemManager stats. OnEnable starts a pass that repeats every 0.1 s. Each
 * pass chooses the locked look (dplock) or the unlocked look (unlock plus label writes), then
 * applies the MAX check. Start runs after that first pass and sets unlockwv for later ones.
 * Clicking an unlocked row spawns theobj with ttpye as its initType.
 */
using UnityEngine;
using System.Collections;

public class ItemitemScript : MonoBehaviour
{
	public ItemEnum thisItm;
	public UISprite CName;
	public UILabel lv;
	public UILabel attackValue;
	public UILabel attackValueB;
	public UILabel needGold;
	public UISprite ico;
	public UISprite hideLv;
	public UISprite hideAico;
	public UISprite hideHico;
	public GameObject hideupbtn;
	public UISprite txtunlock;
	public UILabel unlockt;
	public UISprite ohterico;
	
	/// <summary>
	/// Level read on each pass; 0 or less shows the row as locked.
	/// </summary>
	int nowlv;
	int unlockwv;
	/// <summary>
	/// Stays 0 until an unlocked pass sets it, so a locked pass also meets the MAX check and
	/// squashes the label.
	/// </summary>
	int MAXLV;
	/// <summary>
	/// 0 MysteryWater, 1 Flurry, 2 SpartanSouls, 3 Standby, 4 Boulder, as sent to TitItemUpgrade.
	/// </summary>
	int ttpye = 0;
	Vector3 lvScale;
	
	/// <summary>
	/// Runs after the first pass, which has already printed "Wave0" for a locked row. dplock
	/// replaces that text on the next pass.
	/// </summary>
	void Start ()
	{
		if (thisItm == ItemEnum.iMysteryWater) {			
			CName.spriteName = GlobalVar.gLanguageStr ("TxtWater");	
			unlockwv = ItemManager.iMysteryWater.unlockwv;			
			hideHico.gameObject.SetActive (false);
		} else if (thisItm == ItemEnum.iFlurry) {
			CName.spriteName = GlobalVar.gLanguageStr ("TxtFlurry");	
			unlockwv = ItemManager.iFlurry.unlockwv;
		} else if (thisItm == ItemEnum.iSpartanSouls) {			
			CName.spriteName = GlobalVar.gLanguageStr ("TxtSouls");	
			unlockwv = ItemManager.iSpartanSouls.unlockwv;
		} else if (thisItm == ItemEnum.iStandby) {			
			CName.spriteName = GlobalVar.gLanguageStr ("TxtStandby");	
			unlockwv = ItemManager.iStandby.unlockwv;
		} else if (thisItm == ItemEnum.iBoulder) {			
			CName.spriteName = GlobalVar.gLanguageStr ("TxtBoulder");	
			unlockwv = ItemManager.iBoulder.unlockwv;
		}

	}
	
	void OnEnable ()
	{
		// The level label's own scale, kept before any pass squashes it for "MAX".
		if (lvScale == Vector3.zero)
			lvScale = lv.transform.localScale;
		StartCoroutine (refreshValue ());
	}
	
	IEnumerator refreshValue ()
	{
		if (thisItm == ItemEnum.iMysteryWater) {
			nowlv = GlobalVar.Itm_MysteryWaterLevel;
			if (nowlv > 0) {
				
				unlock ();
				// unlock turns hideHico on when leaving the locked state, so this row hides it
				// again on every pass. Standby and Boulder do the same below.
				hideHico.gameObject.SetActive (false);
				
				CName.spriteName = GlobalVar.gLanguageStr ("TxtWater");	
				ico.spriteName = "icoWater";
				ohterico.spriteName = "Micoadd";
				lv.text = GlobalVar.Itm_MysteryWaterLevel.ToString ();
				attackValue.text = ItemManager.iMysteryWater.attackValue.ToString ();
				needGold.text = ItemManager.iMysteryWater.needGold.ToString ();	
				MAXLV = ItemManager.iMysteryWater.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 0;
			} else {
				dplock ();
			}
		} else if (thisItm == ItemEnum.iFlurry) {
			nowlv = GlobalVar.Itm_FlurryLevel;
			
			if (nowlv > 0) {
				
				unlock ();
				
				CName.spriteName = GlobalVar.gLanguageStr ("TxtFlurry");	
				ico.spriteName = "icoFlurry";
				ohterico.spriteName = "Hjicoadd";
				hideHico.spriteName = "Tico";
				lv.text = GlobalVar.Itm_FlurryLevel.ToString ();
				// attackValue is a multiplier shown as a bonus percent: 1.5 gives (0.5 * 100) +
				// "%" = "50%".
				attackValue.text = ((ItemManager.iFlurry.attackValue - 1) * 100) + "%";
				attackValueB.text = ItemManager.iFlurry.stime.ToString ();
				needGold.text = ItemManager.iFlurry.needGold.ToString ();	
				MAXLV = ItemManager.iFlurry.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 1;
			} else {
				dplock ();
			}
		} else if (thisItm == ItemEnum.iSpartanSouls) {
			nowlv = GlobalVar.Itm_SpartanSoulsLevel;
			
			if (nowlv > 0) {
				
				unlock ();
				
				CName.spriteName = GlobalVar.gLanguageStr ("TxtSouls");	
				ico.spriteName = "icoSouls";
				ohterico.spriteName = "Llicoadd";
				hideHico.spriteName = "Tico";
				lv.text = GlobalVar.Itm_SpartanSoulsLevel.ToString ();
				
				
				attackValue.text = ((ItemManager.iSpartanSouls.attackValue - 1) * 100) + "%";
				attackValueB.text = ItemManager.iSpartanSouls.stime.ToString ();
				needGold.text = ItemManager.iSpartanSouls.needGold.ToString ();	
				MAXLV = ItemManager.iSpartanSouls.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 2;
			} else {
				dplock ();
			}
		} else if (thisItm == ItemEnum.iStandby) {
			nowlv = GlobalVar.Itm_StandbyLevel;
			if (nowlv > 0) {
				
				unlock ();
				
				CName.spriteName = GlobalVar.gLanguageStr ("TxtStandby");	
				ico.spriteName = "icoStandby";
				// Standby shows no attack stat, so its extra icon and second stat icon are hidden
				// and its attack labels are left as they are.
				ohterico.gameObject.SetActive (false);
				hideHico.gameObject.SetActive (false);
				lv.text = GlobalVar.Itm_StandbyLevel.ToString ();
				needGold.text = ItemManager.iStandby.needGold.ToString ();	
				MAXLV = ItemManager.iStandby.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 3;
			} else {
				dplock ();
			}
		} else if (thisItm == ItemEnum.iBoulder) {
			nowlv = GlobalVar.Itm_BoulderLevel;
			if (nowlv > 0) {
				
				unlock ();
				
				CName.spriteName = GlobalVar.gLanguageStr ("TxtBoulder");	
				ico.spriteName = "icoBoulder";
				
				hideHico.gameObject.SetActive (false);
				lv.text = GlobalVar.Itm_BoulderLevel.ToString ();
				// With NowMode -1 the shown damage is halved, e.g. 80 shows as 40. ItemManager's
				// value is not changed.
				if (GlobalVar.NowMode != -1)
					attackValue.text = ItemManager.iBoulder.attackValue.ToString ();
				else 
					attackValue.text = (ItemManager.iBoulder.attackValue / 2f).ToString ();
				needGold.text = ItemManager.iBoulder.needGold.ToString ();	
				MAXLV = ItemManager.iBoulder.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 4;
			} else {
				dplock ();
			}
		}
		
		// Example: level 5 with MAXLV 5 prints MAX and hides the upgrade button. unlock won't
		// re-show it while the icon is the real one.
		if (nowlv >= MAXLV) {
			
			lv.text = "MAX";
			lv.transform.localScale = new Vector3 (0.2f, 0.7f, 1f);
			hideupbtn.gameObject.SetActive (false);
		}
		
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (refreshValue ());
	}
	
	void unlock ()
	{
		// This only has an effect on the first pass after dplock has set the lock sprite. It also
		// undoes the "MAX" squash a locked pass gave the label.
		if (ico.spriteName == "Mag_unlockico") {
			lv.transform.localScale = lvScale;
			hideLv.gameObject.SetActive (true);
			hideAico.gameObject.SetActive (true);
			hideHico.gameObject.SetActive (true);
			hideupbtn.gameObject.SetActive (true);
		}
	}
	
	void dplock ()
	{
		ico.spriteName = "Mag_unlockico";
		hideLv.gameObject.SetActive (false);
		hideAico.gameObject.SetActive (false);
		hideHico.gameObject.SetActive (false);
		hideupbtn.gameObject.SetActive (false);
		
		txtunlock.spriteName = GlobalVar.gLanguageStr ("Txtunlock");
		txtunlock.gameObject.SetActive (true);
		// "Wave0" comes from the pass that ran before Start set unlockwv, so it is treated like
		// empty text and replaced.
		if (unlockt.text == string.Empty || unlockt.text == "Wave0") {
			unlockt.text = "Wave" + unlockwv.ToString ();
		}
	}
	
	public GameObject theobj;
	TitItemUpgrade trgt;
	 void OnClick ()
	{
		// A locked row keeps the lock sprite and ignores clicks. theobj must carry a
		// TitItemUpgrade component.
		if (ico.spriteName != "Mag_unlockico") {
			GameObject cc = (GameObject)Instantiate (theobj);
			trgt = (TitItemUpgrade)cc.GetComponent ("TitItemUpgrade");
			trgt.initType = ttpye;
		}
	}
}
