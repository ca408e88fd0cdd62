/*
 * One level's row of attack and gold values, with no live value.
 */
using UnityEngine;

public class CastleLeverAndGold
{
	public int L{get;set;}
	public float Attack{get;set;}
	public int needGold{get;set;}
}
