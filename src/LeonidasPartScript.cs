using UnityEngine;
using System.Collections;

/// <summary>
/// Hero panel. It polls every second, and unlocks a spell at level 1 once the hero reaches that
/// spell's unlock level, a troop at level 1 or a tower to buy (-1) once the wave reaches its own.
/// </summary>
public class LeonidasPartScript : MonoBehaviour
{
	public UISprite skillstr;
	public UILabel LAttack;
	public UILabel LLive;
	public UILabel LMac;
	public UILabel Lv;
	public UILabel needGold;
	public GameObject upbtn;
	
	
	void OnEnable ()
	{
		skillstr.spriteName = GlobalVar.gLanguageStr ("skillStr");
		StartCoroutine (refreshValue ());
	}
	
	IEnumerator refreshValue ()
	{
		LAttack.text = GlobalVar.LeonidasAttackValue.ToString ();
		LLive.text = GlobalVar.LeonidasLiveValue.ToString ();
		LMac.text = GlobalVar.AllMagicValue.ToString ();
		Lv.text = GlobalVar.LeonidasLevel.ToString ();
		needGold.text = GameManager._Leonidas.NeedGlod.ToString ();
		// The else-if means at most one unlock per pass. If several thresholds are met,
		// the others follow on the next passes, one second apart.
		if (GlobalVar.Mag_MagicArrowLevel == 0 && GlobalVar.LeonidasLevel >= MagicManager.MagicArrow.unlocklv) {
			GlobalVar.Mag_MagicArrowLevel = 1;
			MagicManager.setMagValue ();
			GameManager.dounlock (1);
		} else if (GlobalVar.Mag_ProtectionLevel == 0 && GlobalVar.LeonidasLevel >= MagicManager.Protection.unlocklv) {
			GlobalVar.Mag_ProtectionLevel = 1;
			MagicManager.setMagValue ();
			GameManager.dounlock (2);
		} else if (GlobalVar.Mag_FierySoulsLevel == 0 && GlobalVar.LeonidasLevel >= MagicManager.FierySouls.unlocklv) {
			GlobalVar.Mag_FierySoulsLevel = 1;
			MagicManager.setMagValue ();
			GameManager.dounlock (3);
		} else if (GlobalVar.Arm_Pikeman == 0 && GlobalVar.nowWave >= ArmyManager.Pikeman.unlockwv) {
			GlobalVar.Arm_Pikeman = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (6);
		} else if (GlobalVar.Arm_Archer == 0 && GlobalVar.nowWave >= ArmyManager.Archer.unlockwv) {
			GlobalVar.Arm_Archer = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (7);
		} else if (GlobalVar.Arm_Armored_Swordsman == 0 && GlobalVar.nowWave >= ArmyManager.Armored_Swordsman.unlockwv) {
			GlobalVar.Arm_Armored_Swordsman = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (11);
		} else if (GlobalVar.Arm_Warlock == 0 && GlobalVar.nowWave >= ArmyManager.Warlock.unlockwv) {
			GlobalVar.Arm_Warlock = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (12);
		} else if (GlobalVar.Arm_Cavalry == 0 && GlobalVar.nowWave >= ArmyManager.Cavalry.unlockwv) {
			GlobalVar.Arm_Cavalry = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (14);
		} else if (GlobalVar.Arm_Royal_Guards == 0 && GlobalVar.nowWave >= ArmyManager.Royal_Guards.unlockwv) {
			GlobalVar.Arm_Royal_Guards = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (15);
		} else if (GlobalVar.Arm_Witch == 0 && GlobalVar.nowWave >= ArmyManager.Witch.unlockwv) {
			GlobalVar.Arm_Witch = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (16);
		} else if (GlobalVar.Arm_Royal_Knight == 0 && GlobalVar.nowWave >= ArmyManager.Royal_Knight.unlockwv) {
			GlobalVar.Arm_Royal_Knight = 1;
			ArmyManager.setValue ();
			GameManager.dounlock (17);
		} else if (GlobalVar.ArcherTowerLever == 0 && GlobalVar.nowWave >= CastleManager.ArcherTower.unlockwv) {
			GlobalVar.ArcherTowerLever = -1;
			CastleManager.setCasValue ();
			GameManager.dounlock (10);
		} else if (GlobalVar.WitchTowerLever == 0 && GlobalVar.nowWave >= CastleManager.WitchTower.unlockwv) {
			GlobalVar.WitchTowerLever = -1;
			CastleManager.setCasValue ();
			GameManager.dounlock (18);
		}
		
		// At level 10 the hero shows MAX; polling goes on for the unlocks still to come.
		if (GlobalVar.LeonidasLevel >= 10) {
			Lv.text = "MAX";
			upbtn.SetActive (false);
			Lv.transform.localScale = new Vector3 (0.2f, 0.7f, 1f);
		}
			

			
		yield return new WaitForSeconds (1f);
		StartCoroutine (refreshValue ());
	}
}
