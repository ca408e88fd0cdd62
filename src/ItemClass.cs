/*
 * Plain data holder for one usable item: its type, current level values, costs and timing, plus a
 * table of per-level rows keyed by level and filled elsewhere.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemClass
{
    public int NowLevel;
    public ItemEnum itm;
    public float attackValue;
    public float stime;
    public float lengTime;
    public int needGold;
    public int unlockwv;
    public int useGold;
    public int MAXLV;
    public Dictionary<int, ItemLeverAndGold> LevelAndGold = new Dictionary<int, ItemLeverAndGold>();

    public ItemClass(ItemEnum type)
    {
        this.itm = type;
    }
}
public class ItemLeverAndGold
{
    public int L { get; set; }

    public float Attack { get; set; }
    public float stime { get; set; }
    public int needGold { get; set; }
}
