/*
 * Holds one castle type's current stats and per-level table; the constructor sets only the type,
 * leaving numbers at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class CastleClass
{
	public CastleEnum casItm;
	public int NowLevel;
	public float attackValue;
	public int needGold;
	public int unlockwv;
	public int MAXLV;
	/// <summary>
	/// Starts empty for each instance; indexing a missing key throws.
	/// </summary>
	public Dictionary<int,CastleLeverAndGold> LevelAndGold = new Dictionary<int, CastleLeverAndGold>();
	public CastleClass(CastleEnum type)
	{
		this.casItm = type;
	}
}
