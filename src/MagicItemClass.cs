/*
 * Plain data holder for one magic type: current level values, magic cost, and a table of per-level
 * rows keyed by level. Unlike ItemClass, attackValue and each row's Attack are ints here.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicItemClass
{
    public int NowLevel;
    public MagicEnum  mag;
    public int attackValue;
    public float lengTime;
    public float  needMag;
    public int jingyan;
    public int needGlod;
    public int unlocklv;
    public Dictionary<int, MagicItemLeverAndGold> LevelAndGold = new Dictionary<int, MagicItemLeverAndGold>();

    public MagicItemClass(MagicEnum magt)
    {
        this.mag = magt;
    }
}
public class MagicItemLeverAndGold
{
    public int L { get; set; }
    public float needMag { get; set; }
    public int Attack { get; set; }
    public int jingyan { get; set; }
    public int needGlod { get; set; }
}
