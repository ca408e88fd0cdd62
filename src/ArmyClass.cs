/*
 * Holds one army unit type's current stats and per-level table; the constructor sets only the
 * type, so other numbers start at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmyClass
{
	public CharecterEnum itm;
	public int NowLevel;
	public float attackValue;
	public int liveValue;
	public int needGold;
	public int unlockwv;
	public int useYD;
	public int useYK;
	/// <summary>
	/// Starts empty for each instance; indexing a missing key throws.
	/// </summary>
	public Dictionary<int,ArmyLeverAndGold> LevelAndGold = new Dictionary<int, ArmyLeverAndGold>();
	public ArmyClass(CharecterEnum type)
	{
		this.itm = type;
	}
}
