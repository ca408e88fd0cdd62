/*
 * Resets saved game progress after a native Android yes/no alert.
 */
using UnityEngine;

public class ResetGame : MonoBehaviour {

void Start () {

}

void OnClick()
{
	// The handler below matches on the "Yes!" label, so both strings must stay the same.
	EtceteraAndroid.showAlert("Attention! Reset Game!","Tap 'Yes' current game will be reset! \n\r Are you sure?","Yes!","No");
}

void OnEnable(){
	// The subscription lives only while the object is enabled, so a disabled or destroyed button
	// does not react to alerts.
	EtceteraManager.alertButtonClickedEvent += alertButtonClicked;
}

void OnDisable(){
	EtceteraManager.alertButtonClickedEvent -= alertButtonClicked;
}

// The alert's answer: "Yes!" puts the saved progress back to a new game's, rebuilds the tables
// from it and saves; purchases and settings stay. "No" changes nothing.
void alertButtonClicked(string text){
	if (text!="Yes!")
		return;
	// The starting team is one Swordsman at level 1 in slot An1, with the other four slots empty.
	GlobalVar.myGold=0;
	GlobalVar.nowWave=1;
	GlobalVar.LeonidasLevel=1;
	GlobalVar.Arm_Swordsman=1;
	GlobalVar.Arm_Pikeman=0;
	GlobalVar.Arm_Archer=0;
	GlobalVar.Arm_Armored_Swordsman=0;
	GlobalVar.Arm_Warlock=0;
	GlobalVar.Arm_Cavalry=0;
	GlobalVar.Arm_Royal_Guards=0;
	GlobalVar.Arm_Witch=0;
	GlobalVar.Arm_Royal_Knight=0;
	GlobalVar.Mag_WildAttackLevel=1;
	GlobalVar.Mag_WildAttackjingyan=0;
	GlobalVar.Mag_MagicArrowLevel=0;
	GlobalVar.Mag_MagicArrowjingyan=0;
	GlobalVar.Mag_FierySoulsLevel=0;
	GlobalVar.Mag_FierySoulsjingyan=0;
	GlobalVar.Mag_ProtectionLevel=0;
	GlobalVar.Mag_Protectionjingyan=0;
	GlobalVar.Itm_MysteryWaterLevel=1;
	GlobalVar.Itm_MysteryWaterCount=0;
	GlobalVar.Itm_FlurryLevel=1;
	GlobalVar.Itm_FlurryCount=0;
	GlobalVar.Itm_SpartanSoulsLevel=1;
	GlobalVar.Itm_SpartanSoulsCount=0;
	GlobalVar.Itm_StandbyLevel=1;
	GlobalVar.Itm_StandbyCount=0;
	GlobalVar.Itm_BoulderLevel=1;
	GlobalVar.Itm_BoulderCount=0;
	GlobalVar.CastleGateLever=1;
	GlobalVar.RenkouLever=1;
	GlobalVar.ArcherTowerLever=0;
	GlobalVar.WitchTowerLever=0;
	GlobalVar.YinbiLeverBase=1;
	GlobalVar.An1=CharecterEnum.Swordsman;
	GlobalVar.An2=CharecterEnum.None;
	GlobalVar.An3=CharecterEnum.None;
	GlobalVar.An4=CharecterEnum.None;
	GlobalVar.An5=CharecterEnum.None;
	// unlockMode 1 leaves one extra mode open, since Endless needs unlockMode above ty.
	GlobalVar.unlockMode=1;
	GlobalVar.completed=0;
	GlobalVar.pvpwintimes=0;
	GlobalVar.pvptimes=0;
	GlobalVar.GM_CollectedCoins=0;
	GlobalVar.GM_CollectedSilver=0;
	// Entries back at level 0 start anew, as at a fresh start: the managers skip level 0.
	ArmyManager.Pikeman=new ArmyClass(CharecterEnum.Pikeman);
	ArmyManager.Archer=new ArmyClass(CharecterEnum.Archer);
	ArmyManager.Armored_Swordsman=new ArmyClass(CharecterEnum.Armored_Swordsman);
	ArmyManager.Warlock=new ArmyClass(CharecterEnum.Warlock);
	ArmyManager.Cavalry=new ArmyClass(CharecterEnum.Cavalry);
	ArmyManager.Royal_Guards=new ArmyClass(CharecterEnum.Royal_Guards);
	ArmyManager.Witch=new ArmyClass(CharecterEnum.Witch);
	ArmyManager.Royal_Knight=new ArmyClass(CharecterEnum.Royal_Knight);
	MagicManager.MagicArrow=new MagicItemClass(MagicEnum.MagicArrow);
	MagicManager.FierySouls=new MagicItemClass(MagicEnum.FierySouls);
	MagicManager.Protection=new MagicItemClass(MagicEnum.Protection);
	CastleManager.ArcherTower=new CastleClass(CastleEnum.ArcherTower);
	CastleManager.WitchTower=new CastleClass(CastleEnum.WitchTower);
	// The tables are rebuilt only after every GlobalVar value above is set, because they are built
	// from those values. The save comes last so that the reset state is what gets stored.
	GameManager.initTables();
	GameManager.saveslot();
}

}
