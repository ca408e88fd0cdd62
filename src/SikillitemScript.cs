/*
 * Shows one spell row, picked by thisMag, and keeps it matched to GlobalVar spell levels and
 * experience and to MagicManager stats. OnEnable sets the row's name, icon, level, unlock level
 * and ttpye first, then starts a pass that repeats every second. Each pass shows either the locked
 * look (dplock) or the level, stats and experience bar, and hides the upgrade parts at level 10.
 * Because OnEnable resets the icon, unlock also uses the level's visibility to tell that the row
 * was locked. Clicking an unlocked row spawns theobj with ttpye as its initType.
 */
using UnityEngine;
using System.Collections;

public class SikillitemScript : MonoBehaviour
{
	public MagicEnum thisMag;
	public UISprite MagName;
	public UILabel lv;
	public UILabel attackValue;
	public UILabel NeedMagic;
	public UIFilledSprite expbar;
	public UILabel expbartxt;
	public UILabel needGold;
	public UISprite ico;
	public UISprite hideLv;
	public UISprite hideAico;
	public UISprite hideMico;
	public UISprite hideexp;
	public GameObject hideupbtn;
	public UISprite txtunlock;
	public UILabel unlockt;
	public UISprite prico;
	
	int nowlv;
	/// <summary>
	/// Hero level that unlocks this spell. It is set in OnEnable before the first pass, so dplock
	/// can print it straight away.
	/// </summary>
	int unlocklv;
	
	/// <summary>
	/// Runs on every enable, so the icon here overwrites a lock sprite left from the last time the
	/// screen was shown.
	/// </summary>
	void OnEnable ()
	{
		if (thisMag == MagicEnum.WildAttack) {
			// Overwrites the public ttpye for all four spells: WildAttack 1, MagicArrow 2,
			// Protection 3, FierySouls 4.
			ttpye = 1;
			MagName.spriteName = GlobalVar.gLanguageStr ("TxtWildAttack");	
			ico.spriteName = "Mag_MsIco";
			nowlv = GlobalVar.Mag_WildAttackLevel;
			unlocklv = MagicManager.WildAttack.unlocklv;			
			
		} else if (thisMag == MagicEnum.MagicArrow) {
			ttpye = 2;
			MagName.spriteName = GlobalVar.gLanguageStr ("TxtMagicArrow");			
			ico.spriteName = "Mag_Prico";
			nowlv = GlobalVar.Mag_MagicArrowLevel;
			
			unlocklv = MagicManager.MagicArrow.unlocklv;			
			

			
		} else if (thisMag == MagicEnum.FierySouls) {
			ttpye = 4;
			MagName.spriteName = GlobalVar.gLanguageStr ("TxtFierySouls");
			ico.spriteName = "Mag_FireySoulsico";
			nowlv = GlobalVar.Mag_FierySoulsLevel;
			
			unlocklv = MagicManager.FierySouls.unlocklv;			
			
		} else if (thisMag == MagicEnum.Protection) {
			ttpye = 3;
			MagName.spriteName = GlobalVar.gLanguageStr ("TxtProtection");
			ico.spriteName = "Mag_Frico";
			nowlv = GlobalVar.Mag_ProtectionLevel;
			prico.spriteName = "Tico";
			unlocklv = MagicManager.Protection.unlocklv;			
			

		}
		StartCoroutine (refreshValue ());
	}
	
	IEnumerator refreshValue ()
	{
		if (thisMag == MagicEnum.WildAttack) {
			nowlv = GlobalVar.Mag_WildAttackLevel;
			if (nowlv > 0) {
				
				unlock ();
				
				
				MagName.spriteName = GlobalVar.gLanguageStr ("TxtWildAttack");	
				ico.spriteName = "Mag_MsIco";
				nowlv = GlobalVar.Mag_WildAttackLevel;
				
				lv.text = GlobalVar.Mag_WildAttackLevel.ToString ();
				attackValue.text = MagicManager.WildAttack.attackValue.ToString ();
				NeedMagic.text = MagicManager.WildAttack.needMag.ToString ();
				
				
				// The casts keep the division in float: 30 of 120 experience fills 0.25 of the
				// bar, and the text reads "30/120".
				expbar.fillAmount = (float)GlobalVar.Mag_WildAttackjingyan / (float)MagicManager.WildAttack.jingyan;
				expbartxt.text = GlobalVar.Mag_WildAttackjingyan.ToString () + "/" + MagicManager.WildAttack.jingyan.ToString ();
				needGold.text = MagicManager.WildAttack.needGlod.ToString ();	
				
				txtunlock.gameObject.SetActive (false);

				
			} else {
				
				dplock ();
			}
			
		} else if (thisMag == MagicEnum.MagicArrow) {
			nowlv = GlobalVar.Mag_MagicArrowLevel;
			if (nowlv > 0) {
				
				unlock ();
				
				MagName.spriteName = GlobalVar.gLanguageStr ("TxtMagicArrow");	
				ico.spriteName = "Mag_Prico";
				nowlv = GlobalVar.Mag_MagicArrowLevel;
				
				lv.text = GlobalVar.Mag_MagicArrowLevel.ToString ();
				attackValue.text = MagicManager.MagicArrow.attackValue.ToString ();
				NeedMagic.text = MagicManager.MagicArrow.needMag.ToString ();
				
				expbar.fillAmount = (float)GlobalVar.Mag_MagicArrowjingyan / (float)MagicManager.MagicArrow.jingyan;
				expbartxt.text = GlobalVar.Mag_MagicArrowjingyan.ToString () + "/" + MagicManager.MagicArrow.jingyan.ToString ();
				needGold.text = MagicManager.MagicArrow.needGlod.ToString ();
				
				txtunlock.gameObject.SetActive (false);

			} else {
				
				dplock ();
			}
			
		} else if (thisMag == MagicEnum.Protection) {
			nowlv = GlobalVar.Mag_ProtectionLevel;
			if (nowlv > 0) {				
				unlock ();
				MagName.spriteName = GlobalVar.gLanguageStr ("TxtProtection");
				ico.spriteName = "Mag_Frico";
				prico.spriteName = "Tico";
				nowlv = GlobalVar.Mag_ProtectionLevel;
				
				lv.text = GlobalVar.Mag_ProtectionLevel.ToString ();
				attackValue.text = MagicManager.Protection.attackValue.ToString ();
				NeedMagic.text = MagicManager.Protection.needMag.ToString ();
				
				expbar.fillAmount = (float)GlobalVar.Mag_Protectionjingyan / (float)MagicManager.Protection.jingyan;
				expbartxt.text = GlobalVar.Mag_Protectionjingyan.ToString () + "/" + MagicManager.Protection.jingyan.ToString ();
				needGold.text = MagicManager.Protection.needGlod.ToString ();	
				
				txtunlock.gameObject.SetActive (false);

			} else {
				
				dplock ();
			}
			
		} else if (thisMag == MagicEnum.FierySouls) {
			nowlv = GlobalVar.Mag_FierySoulsLevel;
			if (nowlv > 0) {
				
				unlock ();
				
				MagName.spriteName = GlobalVar.gLanguageStr ("TxtFierySouls");
				ico.spriteName = "Mag_FireySoulsico";
				nowlv = GlobalVar.Mag_FierySoulsLevel;
				
				lv.text = GlobalVar.Mag_FierySoulsLevel.ToString ();
				attackValue.text = MagicManager.FierySouls.attackValue.ToString ();
				NeedMagic.text = MagicManager.FierySouls.needMag.ToString ();
				
				expbar.fillAmount = (float)GlobalVar.Mag_FierySoulsjingyan / (float)MagicManager.FierySouls.jingyan;
				expbartxt.text = GlobalVar.Mag_FierySoulsjingyan.ToString () + "/" + MagicManager.FierySouls.jingyan.ToString ();
				needGold.text = MagicManager.FierySouls.needGlod.ToString ();	
				
				txtunlock.gameObject.SetActive (false);

				
			} else {
				
				dplock ();
			}
			
		}
		
		// The cap here is a fixed level 10, not a value from MagicManager. A locked row has level
		// 0, so unlike the item rows it never reaches this check and is never squashed. At level
		// 10 the button and experience bar are hidden, and unlock doesn't bring them back while
		// the level stays visible.
		if (nowlv >= 10) {
			
			lv.text = "MAX";
			lv.transform.localScale = new Vector3 (0.2f, 0.7f, 1f);
			hideupbtn.gameObject.SetActive (false);
			hideexp.gameObject.SetActive (false);
		}
		
		// Each pass starts the next one and then ends. Unity stops the chain when the object is
		// disabled, and OnEnable starts a new one.
		yield return new WaitForSeconds (1f);
		StartCoroutine (refreshValue ());
	}
	
	void unlock ()
	{
		// The ico is reset by OnEnable before the first pass, so a row locked before the screen was
		// left is known by its hidden level instead.
		if (ico.spriteName == "Mag_unlockico" || !hideLv.gameObject.activeSelf) {
			hideLv.gameObject.SetActive (true);
			hideAico.gameObject.SetActive (true);
			hideMico.gameObject.SetActive (true);
			hideexp.gameObject.SetActive (true);
			hideupbtn.gameObject.SetActive (true);
		}
	}
	
	void dplock ()
	{
		ico.spriteName = "Mag_unlockico";
		hideLv.gameObject.SetActive (false);
		hideAico.gameObject.SetActive (false);
		hideMico.gameObject.SetActive (false);
		hideexp.gameObject.SetActive (false);
		hideupbtn.gameObject.SetActive (false);
		
		txtunlock.spriteName = GlobalVar.gLanguageStr ("Txtunlock");
		txtunlock.gameObject.SetActive (true);
		// Only empty text is replaced, since unlocklv is already set before the first pass. The
		// unlock level prints after "Leonidas Lv".
		if (unlockt.text == string.Empty) {
			unlockt.text = "Leonidas Lv" + unlocklv.ToString ();
		}
	}
	
	public GameObject theobj;
	
	TitLeoAndSkillUpgrade trgt;
	
	/// <summary>
	/// Any inspector value is replaced in OnEnable for the four spells.
	/// </summary>
	public int ttpye = 0;
	
	void OnClick ()
	{

		// The lock sprite is the locked flag, so locked rows ignore clicks. theobj must carry a
		// TitLeoAndSkillUpgrade component.
		if (ico.spriteName != "Mag_unlockico") {
			GameObject cc = (GameObject)Instantiate (theobj);			
			trgt = (TitLeoAndSkillUpgrade)cc.GetComponent ("TitLeoAndSkillUpgrade");
			trgt.initType = ttpye;
			
			
		}
	}
}
