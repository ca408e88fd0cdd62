/*
 * Checks that Host.Start leaves a new game with its tables built and music set. It also checks
 * that values written by GameManager.saveslot are read back by a new GameManager after
 * PlayerLoop.Clear and Host.Restore.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartLoadsNewGameAndBuildsTables()
	{
		Host.Start();
		Assert.Equal(1, GlobalVar.LeonidasLevel);
		Assert.Equal(CharecterEnum.Swordsman, GlobalVar.An1);
		Assert.Equal(1, ArmyManager.Swordsman.NowLevel);
		Assert.Equal(1, MagicManager.WildAttack.NowLevel);
		Assert.NotNull(GlobalVar.bgMusic);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void SavedProgressIsReadByTheNextStart()
	{
		Host.Start();
		GlobalVar.myGold = 1234;
		GlobalVar.nowWave = 7;
		GlobalVar.Arm_Pikeman = 3;
		GlobalVar.Itm_BoulderCount = 2;
		// Negative and enum values are saved as well, and must read back unchanged.
		GlobalVar.ArcherTowerLever = -1;
		GlobalVar.An2 = CharecterEnum.Archer;
		GlobalVar.unlockMode = 2;
		GlobalVar.ismuisc = 0;
		GameManager.saveslot();
		// Clear and Restore drop the running state, so the values asserted next can only come from
		// the save.
		PlayerLoop.Clear();
		Host.Restore();
		new GameObject("GameManager").AddComponent<GameManager>();
		Assert.Equal(1234, GlobalVar.myGold);
		Assert.Equal(7, GlobalVar.nowWave);
		Assert.Equal(3, ArmyManager.Pikeman.NowLevel);
		Assert.Equal(2, GlobalVar.Itm_BoulderCount);
		Assert.Equal(-1, GlobalVar.ArcherTowerLever);
		Assert.Equal(CharecterEnum.Archer, GlobalVar.An2);
		Assert.Equal(2, GlobalVar.unlockMode);
		Assert.Equal(0, GlobalVar.ismuisc);
	}
}
