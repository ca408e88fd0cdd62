using UnityEngine;

/// <summary>
/// Static upgrade tables for the hero's four skills, plus loading of their current stats from
/// GlobalVar. initMag must run before any skill value is read.
/// </summary>
public class MagicManager : MonoBehaviour
{
	public static MagicItemClass WildAttack = new MagicItemClass(MagicEnum.WildAttack);//狂暴攻击
	public static MagicItemClass MagicArrow = new MagicItemClass(MagicEnum.MagicArrow);//魔箭
	public static MagicItemClass FierySouls = new MagicItemClass(MagicEnum.FierySouls);//火魂
	public static MagicItemClass Protection = new MagicItemClass(MagicEnum.Protection);//防护

	/// <summary>
	/// Clears and refills every table (levels 1 to 10), sets each skill's cooldown and the hero
	/// level that unlocks it, then calls setMagValue. Clearing keeps repeated calls from throwing
	/// on duplicate keys.
	/// </summary>
	public static void initMag()
	{
		WildAttack.LevelAndGold.Clear();
		MagicArrow.LevelAndGold.Clear();
		FierySouls.LevelAndGold.Clear();
		Protection.LevelAndGold.Clear();

		// Rows: level, needMag, Attack, jingyan (casts to the next level), needGlod. needMag stays
		// within the hero's AllMagicValue at the unlock level (50 at hero level 1). Level 10 is the
		// cap, so its cost is out of reach.

		//狂暴攻击 open from the start; Attack is the damage of each hit
		WildAttack.lengTime = 8f;
		WildAttack.unlocklv = 1;
		addRow(WildAttack, 1, 20, 30, 5, 500);
		addRow(WildAttack, 2, 22, 45, 8, 1200);
		addRow(WildAttack, 3, 25, 65, 12, 2500);
		addRow(WildAttack, 4, 28, 90, 16, 4500);
		addRow(WildAttack, 5, 31, 120, 20, 7500);
		addRow(WildAttack, 6, 35, 160, 25, 12000);
		addRow(WildAttack, 7, 39, 210, 30, 18000);
		addRow(WildAttack, 8, 43, 270, 36, 26000);
		addRow(WildAttack, 9, 47, 340, 42, 36000);
		addRow(WildAttack, 10, 50, 420, 50, 999999999);

		//魔箭 Attack is the damage of the arrow
		MagicArrow.lengTime = 5f;
		MagicArrow.unlocklv = 3;
		addRow(MagicArrow, 1, 40, 60, 5, 800);
		addRow(MagicArrow, 2, 44, 85, 8, 1800);
		addRow(MagicArrow, 3, 49, 115, 12, 3500);
		addRow(MagicArrow, 4, 54, 150, 16, 6000);
		addRow(MagicArrow, 5, 59, 190, 20, 9500);
		addRow(MagicArrow, 6, 64, 235, 25, 14000);
		addRow(MagicArrow, 7, 69, 285, 30, 20000);
		addRow(MagicArrow, 8, 74, 340, 36, 28000);
		addRow(MagicArrow, 9, 79, 400, 42, 38000);
		addRow(MagicArrow, 10, 85, 470, 50, 999999999);

		//防护 Attack is the shield's length in seconds (HEROScript)
		Protection.lengTime = 20f;
		Protection.unlocklv = 5;
		addRow(Protection, 1, 60, 3, 5, 1000);
		addRow(Protection, 2, 66, 4, 8, 2200);
		addRow(Protection, 3, 72, 5, 12, 4200);
		addRow(Protection, 4, 78, 6, 16, 7000);
		addRow(Protection, 5, 85, 7, 20, 11000);
		addRow(Protection, 6, 92, 8, 25, 16000);
		addRow(Protection, 7, 99, 9, 30, 23000);
		addRow(Protection, 8, 106, 10, 36, 32000);
		addRow(Protection, 9, 113, 11, 42, 43000);
		addRow(Protection, 10, 120, 12, 50, 999999999);

		//火魂 Attack is the damage of the fire
		FierySouls.lengTime = 12f;
		FierySouls.unlocklv = 7;
		addRow(FierySouls, 1, 90, 100, 5, 1500);
		addRow(FierySouls, 2, 97, 140, 8, 3000);
		addRow(FierySouls, 3, 105, 185, 12, 5500);
		addRow(FierySouls, 4, 113, 235, 16, 9000);
		addRow(FierySouls, 5, 121, 290, 20, 14000);
		addRow(FierySouls, 6, 129, 350, 25, 20000);
		addRow(FierySouls, 7, 137, 415, 30, 28000);
		addRow(FierySouls, 8, 145, 485, 36, 38000);
		addRow(FierySouls, 9, 153, 560, 42, 50000);
		addRow(FierySouls, 10, 160, 640, 50, 999999999);
		setMagValue();
	}

	static void addRow(MagicItemClass m, int l, float needMag, int attack, int jingyan, int needGlod)
	{
		MagicItemLeverAndGold row = new MagicItemLeverAndGold();
		row.L = l;
		row.needMag = needMag;
		row.Attack = attack;
		row.jingyan = jingyan;
		row.needGlod = needGlod;
		m.LevelAndGold.Add(row.L, row);
	}

	/// <summary>
	/// Copies the row of each saved level into the skill. A saved level of 0 (still locked) is
	/// skipped; any other level outside 1 to 10 throws KeyNotFoundException.
	/// </summary>
	public static void setMagValue()
	{
		if (GlobalVar.Mag_WildAttackLevel != 0)
		{
			setRow(WildAttack, GlobalVar.Mag_WildAttackLevel);
		}
		if (GlobalVar.Mag_MagicArrowLevel != 0)
		{
			setRow(MagicArrow, GlobalVar.Mag_MagicArrowLevel);
		}
		if (GlobalVar.Mag_FierySoulsLevel != 0)
		{
			setRow(FierySouls, GlobalVar.Mag_FierySoulsLevel);
		}
		if (GlobalVar.Mag_ProtectionLevel != 0)
		{
			setRow(Protection, GlobalVar.Mag_ProtectionLevel);
		}
	}

	static void setRow(MagicItemClass m, int lv)
	{
		MagicItemLeverAndGold row = m.LevelAndGold[lv];
		m.attackValue = row.Attack;
		m.needMag = row.needMag;
		m.jingyan = row.jingyan;
		m.needGlod = row.needGlod;
		m.NowLevel = lv;
	}
}
