/*
 * One level's row of attack, live and gold values, all freely settable.
 */
using UnityEngine;

public class ArmyLeverAndGold
{
	public int L { get;set;}
	public float Attack{ get;set;}
	public int Live{ get;set;}
	public int needGold{ get;set;}
}
