/*
 * Shows one castle row of an upgrade list, picked by thisItm from five items, and keeps it matched
 * to the global game state. While the object is enabled, refreshValue runs every 0.1 s. Each pass
 * reads the item's level from GlobalVar and its stats from CastleManager. It then switches the row
 * between a locked look (dplock) and an unlocked look (unlock plus the label writes). Start runs
 * after the first pass that OnEnable starts, so it supplies the unlock wave that later passes
 * print. A click on an unlocked row spawns theobj and hands it ttpye as its initType.
 */
using UnityEngine;
using System.Collections;

public class CastleitemScript : MonoBehaviour
{
	public CastleEnum thisItm;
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
	public UISprite buybbtnbg;
	/// <summary>
	/// Level read on each pass. 0 means locked. For the two towers, -1 is a separate state that
	/// shows the FbuyBtn art and hides the level.
	/// </summary>
	int nowlv;
	int unlockwv;
	/// <summary>
	/// Keeps its last set value and stays 0 until a pass finds the item unlocked, so a locked pass
	/// also reaches the MAX check.
	/// </summary>
	int MAXLV;
	/// <summary>
	/// Type code given to the spawned panel: 0 Gate, 1 RenKou, 2 ArcherTower, 3 WitchTower, 4
	/// Prolificacy.
	/// </summary>
	int ttpye = 0;
	Vector3 lvScale;
	
	/// <summary>
	/// Unity calls Start after the first OnEnable, so the first locked pass has already printed
	/// "Wave0". dplock's test lets the next pass replace it with the wave set here.
	/// </summary>
	void Start ()
	{
		if (thisItm == CastleEnum.Gate) {
			CName.spriteName = GlobalVar.gLanguageStr ("TxtCastlegate");	
			unlockwv = CastleManager.CastleGate.unlockwv;	
			hideHico.gameObject.SetActive (false);
		} else if (thisItm == CastleEnum.RenKou) {
			CName.spriteName = GlobalVar.gLanguageStr ("TxtRenkou");	
			unlockwv = CastleManager.Renkou.unlockwv;			
			hideHico.gameObject.SetActive (false);
		} else if (thisItm == CastleEnum.ArcherTower) {
			CName.spriteName = GlobalVar.gLanguageStr ("TxtAtower");	
			unlockwv = CastleManager.ArcherTower.unlockwv;			
			hideHico.gameObject.SetActive (false);
		} else if (thisItm == CastleEnum.WitchTower) {
			CName.spriteName = GlobalVar.gLanguageStr ("TxtWtower");	
			unlockwv = CastleManager.WitchTower.unlockwv;			
			hideHico.gameObject.SetActive (false);
		} else if (thisItm == CastleEnum.Prolificacy) {
			CName.spriteName = GlobalVar.gLanguageStr ("TxtProli");	
			unlockwv = CastleManager.YinbiBase.unlockwv;			
			hideHico.gameObject.SetActive (false);
		}
	}
	
	void OnEnable ()
	{	
	
		// Each enable starts a new polling chain. The coroutines stop when the object is disabled,
		// so only one chain runs at a time. The level label's own scale is kept before any pass
		// squashes it for "MAX".
		if (lvScale == Vector3.zero)
			lvScale = lv.transform.localScale;
		StartCoroutine (refreshValue ());
	}
	
	/// <summary>
	/// One polling pass. The branch for thisItm picks the row state, and the MAX check and the
	/// self-restart follow for every item.
	/// </summary>
	IEnumerator refreshValue ()
	{
		if (thisItm == CastleEnum.Gate) {
			nowlv = GlobalVar.CastleGateLever;
			if (nowlv > 0) {
			
			unlock ();
			
			CName.spriteName = GlobalVar.gLanguageStr ("TxtCastlegate");	
			ico.spriteName = "icoCastlegate";
			hideAico.spriteName = "Hico";
				lv.text = GlobalVar.CastleGateLever.ToString ();	
				attackValue.text = CastleManager.CastleGate.attackValue.ToString ();
				needGold.text = CastleManager.CastleGate.needGold.ToString ();	
				MAXLV = CastleManager.CastleGate.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 0;
			} else {				
				dplock ();
			}
		} else if (thisItm == CastleEnum.RenKou) {
			nowlv = GlobalVar.RenkouLever;
			
			if (nowlv > 0) {
				
				unlock ();
				
				CName.spriteName = GlobalVar.gLanguageStr ("TxtRenkou");	
				ico.spriteName = "icoRenkou";
				hideAico.spriteName = "RKico";
				lv.text = GlobalVar.RenkouLever.ToString ();
				attackValue.text = CastleManager.Renkou.attackValue.ToString ();
				needGold.text = CastleManager.Renkou.needGold.ToString ();
				MAXLV = CastleManager.Renkou.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 1;
			} else {
				dplock ();
			}
		} else if (thisItm == CastleEnum.ArcherTower) {
			nowlv = GlobalVar.ArcherTowerLever;
			
			if (nowlv > 0) {
				
				unlock ();
				// unlock only re-shows the level while the icon is the lock sprite. After a -1
				// pass has hidden it, this line shows it again once the tower has a real level.
				hideLv.gameObject.SetActive (true);
				CName.spriteName = GlobalVar.gLanguageStr ("TxtAtower");	
				ico.spriteName = "icoAtower";
				
				buybbtnbg.spriteName = GlobalVar.gLanguageStr ("upgradeBtn");
				lv.text = GlobalVar.ArcherTowerLever.ToString ();
				// With NowMode -1 only the shown attack is scaled: 100 shows as 60 here and as 50
				// for the witch tower. CastleManager's value stays unchanged.
				if (GlobalVar.NowMode != -1)
					attackValue.text = CastleManager.ArcherTower.attackValue.ToString ();
				else 
					attackValue.text = (CastleManager.ArcherTower.attackValue * 0.6).ToString ();
		
				needGold.text = CastleManager.ArcherTower.needGold.ToString ();	
				MAXLV = CastleManager.ArcherTower.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 2;
			} else if (nowlv == -1) {
				unlock ();
				CName.spriteName = GlobalVar.gLanguageStr ("TxtAtower");	
				ico.spriteName = "icoAtower";
				hideLv.gameObject.SetActive (false);
				lv.text = GlobalVar.ArcherTowerLever.ToString ();	
				if (GlobalVar.NowMode != -1)
					attackValue.text = CastleManager.ArcherTower.attackValue.ToString ();
				else 
					attackValue.text = (CastleManager.ArcherTower.attackValue * 0.6).ToString ();				
				needGold.text = CastleManager.ArcherTower.needGold.ToString ();	
				MAXLV = CastleManager.ArcherTower.MAXLV;
				buybbtnbg.spriteName = GlobalVar.gLanguageStr ("FbuyBtn");
				txtunlock.gameObject.SetActive (false);
				ttpye = 2;
			} else {				
				dplock ();
			}
		} else if (thisItm == CastleEnum.WitchTower) {
			nowlv = GlobalVar.WitchTowerLever;	
			
			if (nowlv > 0) {
				
				unlock ();
				hideLv.gameObject.SetActive (true);
				CName.spriteName = GlobalVar.gLanguageStr ("TxtWtower");	
				ico.spriteName = "icoWtower";
				
				buybbtnbg.spriteName = GlobalVar.gLanguageStr ("upgradeBtn");
				lv.text = GlobalVar.WitchTowerLever.ToString ();
				if (GlobalVar.NowMode != -1)
					attackValue.text = CastleManager.WitchTower.attackValue.ToString ();
				else 
					attackValue.text = (CastleManager.WitchTower.attackValue * 0.5).ToString ();
				needGold.text = CastleManager.WitchTower.needGold.ToString ();	
				MAXLV = CastleManager.WitchTower.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 3;
			} else if (nowlv == -1) {
				unlock ();
				CName.spriteName = GlobalVar.gLanguageStr ("TxtWtower");	
				ico.spriteName = "icoWtower";
				hideLv.gameObject.SetActive (false);
				lv.text = GlobalVar.WitchTowerLever.ToString ();		
				
				if (GlobalVar.NowMode != -1)
					attackValue.text = CastleManager.WitchTower.attackValue.ToString ();
				else 
					attackValue.text = (CastleManager.WitchTower.attackValue * 0.5).ToString ();
				needGold.text = CastleManager.WitchTower.needGold.ToString ();	
				MAXLV = CastleManager.WitchTower.MAXLV;
				buybbtnbg.spriteName = GlobalVar.gLanguageStr ("FbuyBtn");
				txtunlock.gameObject.SetActive (false);
				ttpye = 3;
			} else {				
				dplock ();
			}
		} else if (thisItm == CastleEnum.Prolificacy) {
			nowlv = GlobalVar.YinbiLeverBase;
			
			// A level above 0 is not enough here. The row unlocks only once the wave is past 40,
			// or whenever unlockMode is positive. Level 3 at wave 40 stays locked; at wave 41 it
			// unlocks.
			if ((nowlv > 0 && GlobalVar.nowWave > 40) || GlobalVar.unlockMode > 0) {
				
				unlock ();
				
				CName.spriteName = GlobalVar.gLanguageStr ("TxtProli");	
				ico.spriteName = "icoProli";
				hideAico.gameObject.SetActive (false);
				lv.text = GlobalVar.YinbiLeverBase.ToString ();
				attackValue.text = CastleManager.YinbiBase.attackValue.ToString ();
				needGold.text = CastleManager.YinbiBase.needGold.ToString ();	
				MAXLV = CastleManager.YinbiBase.MAXLV;
				txtunlock.gameObject.SetActive (false);
				ttpye = 4;
			} else {
				dplock ();
			}
		}
		
		
		
		// Example: level 10 with MAXLV 10 prints MAX and hides the upgrade button. Later passes
		// don't bring the button back, since unlock ignores a non-lock icon. A locked pass with
		// MAXLV still 0 also lands here, because 0 >= 0.
		if (nowlv >= MAXLV) {
			
			lv.text = "MAX";
			// The squashed scale keeps the wider "MAX" text inside the space made for digits. unlock
			// gives the label its own scale back.
			lv.transform.localScale = new Vector3 (0.2f, 0.7f, 1f);
			hideupbtn.gameObject.SetActive (false);
		}
		
		// Each pass starts the next one and then ends, so the chain never nests.
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (refreshValue ());
	}
	
	/// <summary>
	/// This only undoes dplock, and the "MAX" squash a locked pass gave the label. On later passes,
	/// while the icon is already the real one, it changes nothing.
	/// </summary>
	void unlock ()
	{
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
		// "Wave0" is what the first pass writes before Start sets unlockwv. This test lets that
		// text be replaced and leaves any other text alone.
		if (unlockt.text == string.Empty || unlockt.text == "Wave0") {
			unlockt.text = "Wave" + unlockwv.ToString ();
		}
	}
	
	public GameObject theobj;
	TitCastleUpgrade trgt;
	void OnClick ()
	{	

		// The lock sprite doubles as the locked flag, so locked rows ignore clicks. theobj must
		// carry a TitCastleUpgrade component, or trgt is null here.
		if (ico.spriteName != "Mag_unlockico") {
			GameObject cc = (GameObject)Instantiate (theobj);			
			trgt = (TitCastleUpgrade)cc.GetComponent ("TitCastleUpgrade");
			trgt.initType = ttpye;
		}
	}
}
