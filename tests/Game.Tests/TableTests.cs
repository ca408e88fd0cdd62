/*
 * Checks the upgrade tables directly, with no scene. Each manager's set or init call must copy the
 * row for the saved GlobalVar level into the live object and leave an object at level 0 as it was.
 * A level past the table must throw KeyNotFoundException. Each test starts from Host.Reset and
 * sets only the levels it reads. The hero class is checked the same way, and so are the screenshot
 * rotation, which writes real files into a temporary working directory, and the language key
 * suffix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The upgrade tables and the rules that apply a saved level's row; the hero's rows; screenshots
// and language keys.
public class TableTests
{
	// Levels 1 to max are all rows: the panels read the row of level + 1 below the cap.
	static void AllLevels<T>(Dictionary<int, T> rows, int max)
	{
		// Assert.All reports each missing level on its own. For max 10 it checks keys 1 to 10 and
		// ignores extra keys, such as the -1 rows in the castle tables.
		Assert.All(Enumerable.Range(1, max), l => Assert.True(rows.ContainsKey(l), "level " + l));
	}

	[Fact]
	public void ArmyTablesApplySavedRowAndKeepLevelZero()
	{
		Host.Reset();
		GlobalVar.Arm_Swordsman = 3;
		// Archer's level is not set here, so the 7 planted before init must survive; a copied row
		// would overwrite it.
		ArmyManager.Archer.attackValue = 7;
		ArmyManager.initArm();
		// A second initArm must still end on level 3's row.
		ArmyManager.initArm();
		// Level 3 of the swordsman table gives attack 18, liveValue 400 and needGold 680.
		Assert.Equal(18f, ArmyManager.Swordsman.attackValue);
		Assert.Equal(400, ArmyManager.Swordsman.liveValue);
		Assert.Equal(680, ArmyManager.Swordsman.needGold);
		Assert.Equal(3, ArmyManager.Swordsman.NowLevel);
		Assert.Equal(7f, ArmyManager.Archer.attackValue);
		Assert.Equal(6, ArmyManager.Archer.unlockwv);
		foreach (ArmyClass a in new[] { ArmyManager.Swordsman, ArmyManager.Pikeman, ArmyManager.Archer, ArmyManager.Armored_Swordsman, ArmyManager.Warlock, ArmyManager.Cavalry, ArmyManager.Royal_Guards, ArmyManager.Witch, ArmyManager.Royal_Knight })
			AllLevels(a.LevelAndGold, 10);
		// There is no row 11, so the dictionary lookup in setValue throws instead of clamping.
		GlobalVar.Arm_Witch = 11;
		Assert.Throws<KeyNotFoundException>(() => ArmyManager.setValue());
	}

	[Fact]
	public void CastleTablesApplySavedRowIncludingTowersMinusOne()
	{
		Host.Reset();
		GlobalVar.CastleGateLever = 2;
		// -1 is a real row: ArcherTower takes attack 15 and needGold 300 from it and keeps
		// NowLevel -1.
		GlobalVar.ArcherTowerLever = -1;
		// WitchTower at 0 is skipped, so its planted attack of 7 remains.
		GlobalVar.WitchTowerLever = 0;
		CastleManager.WitchTower.attackValue = 7;
		CastleManager.initCas();
		Assert.Equal(1000f, CastleManager.CastleGate.attackValue);
		Assert.Equal(5000, CastleManager.CastleGate.needGold);
		Assert.Equal(15f, CastleManager.ArcherTower.attackValue);
		Assert.Equal(300, CastleManager.ArcherTower.needGold);
		Assert.Equal(-1, CastleManager.ArcherTower.NowLevel);
		Assert.Equal(7f, CastleManager.WitchTower.attackValue);
		// Setting WitchTower to -1 and calling only setCasValue, without initCas, is enough to
		// pull row -1's needGold of 3580.
		GlobalVar.WitchTowerLever = -1;
		CastleManager.setCasValue();
		Assert.Equal(3580, CastleManager.WitchTower.needGold);
		foreach (CastleClass c in new[] { CastleManager.CastleGate, CastleManager.Renkou, CastleManager.ArcherTower, CastleManager.WitchTower, CastleManager.YinbiBase })
			AllLevels(c.LevelAndGold, c.MAXLV);
	}

	[Fact]
	public void ItemTablesApplySavedRowAndKeepLevelZero()
	{
		Host.Reset();
		GlobalVar.Itm_FlurryLevel = 3;
		// Boulder at level 0 keeps the attack of 7 planted below.
		GlobalVar.Itm_BoulderLevel = 0;
		ItemManager.iBoulder.attackValue = 7;
		ItemManager.initItm();
		// Row 3 for Flurry: attack 1.65, lengTime 8, needGold 5900.
		Assert.Equal(1.65f, ItemManager.iFlurry.attackValue);
		Assert.Equal(8f, ItemManager.iFlurry.lengTime);
		Assert.Equal(5900, ItemManager.iFlurry.needGold);
		Assert.Equal(3, ItemManager.iFlurry.NowLevel);
		Assert.Equal(7f, ItemManager.iBoulder.attackValue);
		Assert.Equal(0, ItemManager.iStandby.needGold);
		foreach (ItemClass i in new[] { ItemManager.iMysteryWater, ItemManager.iFlurry, ItemManager.iSpartanSouls, ItemManager.iStandby, ItemManager.iBoulder })
			AllLevels(i.LevelAndGold, i.MAXLV);
		// Standby's table has no row 2, even though it passed AllLevels up to its MAXLV, so
		// setItmValue throws.
		GlobalVar.Itm_StandbyLevel = 2;
		Assert.Throws<KeyNotFoundException>(() => ItemManager.setItmValue());
	}

	[Fact]
	public void LeonidasGetValueFillsRowAndSetValuePublishes()
	{
		Host.Reset();
		Leonidas leo = new Leonidas(1);
		// getValue(5) fills the object's own fields from row 5 but does not publish them:
		// GlobalVar.LeonidasAttackValue stays 8.
		leo.getValue(5);
		Assert.Equal(36f, leo.LeonidasAttackValue);
		Assert.Equal(3650, leo.NeedGlod);
		Assert.Equal(8f, GlobalVar.LeonidasAttackValue);
		// There is no row 11, yet getValue records level 11, keeps row 5's attack and throws
		// nothing.
		leo.getValue(11);
		Assert.Equal(11, leo.LeonidasLevel);
		Assert.Equal(36f, leo.LeonidasAttackValue);
		GlobalVar.myMagicValue = 30;
		// setValue(10) publishes row 10 to GlobalVar: life 2558, AllMagicValue 460, MagicAddBase
		// 1.05. It zeroes myMagicValue, here from 30, and NeedGlod reads 0 at this level.
		leo.setValue(10);
		Assert.Equal(10, GlobalVar.LeonidasLevel);
		Assert.Equal(2558f, GlobalVar.LeonidasLiveValue);
		Assert.Equal(460f, GlobalVar.AllMagicValue);
		Assert.Equal(1.05f, GlobalVar.MagicAddBase);
		Assert.Equal(0f, GlobalVar.myMagicValue);
		Assert.Equal(0, leo.NeedGlod);
	}

	[Fact]
	public void DoJTRotatesFiveScreenshotSlots()
	{
		Host.Reset();
		// The screenshot files land relative to the working directory. The test points it at a
		// fresh temp folder, and finally restores it and deletes the folder even when an assert
		// fails.
		string old = Environment.CurrentDirectory;
		string dir = Directory.CreateTempSubdirectory().FullName;
		Environment.CurrentDirectory = dir;
		try
		{
			// With isopenJT at 0, doJT writes nothing.
			GlobalVar.isopenJT = 0;
			GlobalVar.doJT();
			Assert.Empty(Directory.GetFiles(dir));
			GlobalVar.isopenJT = 1;
			// Six calls over five slots: the sixth wraps around. JT_count stops at 5, JT_now ends
			// at 2, and only Screenshot1 to Screenshot5 exist.
			for (int i = 0; i < 6; i++) GlobalVar.doJT();
			Assert.Equal(2, GlobalVar.JT_now);
			Assert.Equal(5, GlobalVar.JT_count);
			Assert.Equal(new[] { "Screenshot1.png", "Screenshot2.png", "Screenshot3.png", "Screenshot4.png", "Screenshot5.png" },
				Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
		}
		finally
		{
			Environment.CurrentDirectory = old;
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void LanguageKeyGetsCNOnlyForChinese()
	{
		Host.Reset();
		// Chinese appends CN to the key; English returns the key unchanged.
		GlobalVar.language = Language.Chinese;
		Assert.Equal("upgradeBtnCN", GlobalVar.gLanguageStr("upgradeBtn"));
		GlobalVar.language = Language.English;
		Assert.Equal("upgradeBtn", GlobalVar.gLanguageStr("upgradeBtn"));
	}
}
