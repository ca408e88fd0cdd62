/*
 * Holds the five shared item instances, fills each with its fixed per-level table, then applies
 * the levels saved in GlobalVar. initItm builds the tables, sets fixed lengTime values for three
 * items, then calls setItmValue. setItmValue sets the unlock level, maximum level and per-use gold
 * for every item. For each item whose saved level is not zero, it copies that level's row into the
 * item's live fields. The instances are static, so every caller sees the same values.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    /// <summary>
    /// Each instance is built once, on first use of the class, and tagged with its ItemEnum value.
    /// </summary>
    public static ItemClass iBoulder = new ItemClass(ItemEnum.iBoulder);//陨石道具
    public static ItemClass iMysteryWater = new ItemClass(ItemEnum.iMysteryWater);//神秘之水
    public static ItemClass iFlurry = new ItemClass(ItemEnum.iFlurry);//疾风
    public static ItemClass iSpartanSouls = new ItemClass(ItemEnum.iSpartanSouls);//勇者意志  
    public static ItemClass iStandby = new ItemClass(ItemEnum.iStandby);//时间静止
    /// <summary>
    /// Clears and refills every table, then calls setItmValue, which relies on the tables being
    /// filled. Clearing keeps repeated calls from throwing on duplicate keys.
    /// </summary>
    public static void initItm()
    {

        iBoulder.LevelAndGold.Clear();
        iMysteryWater.LevelAndGold.Clear();
        iFlurry.LevelAndGold.Clear();
        iSpartanSouls.LevelAndGold.Clear();
        iStandby.LevelAndGold.Clear();

        //陨石道具
        ItemLeverAndGold boulder1 = new ItemLeverAndGold();
        // This item's lengTime is set only here, at 10, and setItmValue never changes it; Mystery
        // Water and Standby likewise get a fixed 1 in this method.
        iBoulder.lengTime = 10f;
        boulder1.L = 1;
        boulder1.Attack = 13500;
        boulder1.needGold = 5000;
        iBoulder.LevelAndGold.Add(boulder1.L, boulder1);
        ItemLeverAndGold boulder2 = new ItemLeverAndGold();
        boulder2.L = 2;
        boulder2.Attack = 19000;
        boulder2.needGold = 11300;
        iBoulder.LevelAndGold.Add(boulder2.L, boulder2);
        ItemLeverAndGold boulder3 = new ItemLeverAndGold();
        boulder3.L = 3;
        boulder3.Attack = 26600;
        boulder3.needGold = 25010;
        iBoulder.LevelAndGold.Add(boulder3.L, boulder3);
        ItemLeverAndGold boulder4 = new ItemLeverAndGold();
        boulder4.L = 4;
        boulder4.Attack = 32000;
        boulder4.needGold = 40000;
        iBoulder.LevelAndGold.Add(boulder4.L, boulder4);
        ItemLeverAndGold boulder5 = new ItemLeverAndGold();
        boulder5.L = 5;
        boulder5.Attack = 50000;
        boulder5.needGold = 999999999;
        iBoulder.LevelAndGold.Add(boulder5.L, boulder5);

        //神秘之水
        ItemLeverAndGold water1 = new ItemLeverAndGold();
        iMysteryWater.lengTime = 1f;
        water1.L = 1;
        water1.Attack = 80;
        water1.needGold = 760;
        iMysteryWater.LevelAndGold.Add(water1.L, water1);

        ItemLeverAndGold water2 = new ItemLeverAndGold();
        water2.L = 2;
        water2.Attack = 145;
        water2.needGold = 1820;
        iMysteryWater.LevelAndGold.Add(water2.L, water2);
        ItemLeverAndGold water3 = new ItemLeverAndGold();
        water3.L = 3;
        water3.Attack = 215;
        water3.needGold = 5230;
        iMysteryWater.LevelAndGold.Add(water3.L, water3);
        ItemLeverAndGold water4 = new ItemLeverAndGold();
        water4.L = 4;
        water4.Attack = 316;
        water4.needGold = 13500;
        iMysteryWater.LevelAndGold.Add(water4.L, water4);
        ItemLeverAndGold water5 = new ItemLeverAndGold();
        water5.L = 5;
        water5.Attack = 420;
        water5.needGold = 999999;
        iMysteryWater.LevelAndGold.Add(water5.L, water5);

        //疾风
        ItemLeverAndGold flurry1 = new ItemLeverAndGold();
        // Flurry and Spartan Souls rows hold fractional Attack values (1.3 to 2) and an stime that
        // rises by one per level, from 6 to 10. Their lengTime is not set here; setItmValue takes
        // it from stime.
        flurry1.L = 1;
        flurry1.Attack = 1.3f;
        flurry1.stime = 6f;
        flurry1.needGold = 960;
        iFlurry.LevelAndGold.Add(flurry1.L, flurry1);

        ItemLeverAndGold flurry2 = new ItemLeverAndGold();
        flurry2.L = 2;
        flurry2.Attack = 1.45f;
        flurry2.stime = 7f;
        flurry2.needGold = 2100;
        iFlurry.LevelAndGold.Add(flurry2.L, flurry2);
        ItemLeverAndGold flurry3 = new ItemLeverAndGold();
        flurry3.L = 3;
        flurry3.Attack = 1.65f;
        flurry3.stime = 8f;
        flurry3.needGold = 5900;
        iFlurry.LevelAndGold.Add(flurry3.L, flurry3);
        ItemLeverAndGold flurry4 = new ItemLeverAndGold();
        flurry4.L = 4;
        flurry4.Attack = 1.8f;
        flurry4.stime = 9f;
        flurry4.needGold = 15300;
        iFlurry.LevelAndGold.Add(flurry4.L, flurry4);
        ItemLeverAndGold flurry5 = new ItemLeverAndGold();
        flurry5.L = 5;
        flurry5.Attack = 2f;
        flurry5.stime = 10f;
        flurry5.needGold = 999999;
        iFlurry.LevelAndGold.Add(flurry5.L, flurry5);

        //勇者意志
        ItemLeverAndGold soul1 = new ItemLeverAndGold();
        soul1.L = 1;
        soul1.Attack = 1.3f;
        soul1.stime = 6f;
        soul1.needGold = 1000;
        iSpartanSouls.LevelAndGold.Add(soul1.L, soul1);

        ItemLeverAndGold soul2 = new ItemLeverAndGold();
        soul2.L = 2;
        soul2.Attack = 1.45f;
        soul2.stime = 7f;
        soul2.needGold = 2900;
        iSpartanSouls.LevelAndGold.Add(soul2.L, soul2);
        ItemLeverAndGold soul3 = new ItemLeverAndGold();
        soul3.L = 3;
        soul3.Attack = 1.65f;
        soul3.stime = 8f;
        soul3.needGold = 7000;
        iSpartanSouls.LevelAndGold.Add(soul3.L, soul3);
        ItemLeverAndGold soul4 = new ItemLeverAndGold();
        soul4.L = 4;
        soul4.Attack = 1.8f;
        soul4.stime = 9f;
        soul4.needGold = 18990;
        iSpartanSouls.LevelAndGold.Add(soul4.L, soul4);
        ItemLeverAndGold soul5 = new ItemLeverAndGold();
        soul5.L = 5;
        soul5.Attack = 2f;
        soul5.stime = 10f;
        soul5.needGold = 9999999;
        iSpartanSouls.LevelAndGold.Add(soul5.L, soul5);

        //时间静止
        ItemLeverAndGold standby1 = new ItemLeverAndGold();
        // Standby has a single row, at level 1, with Attack and needGold both 0, so any other
        // nonzero saved level fails the lookup.
        iStandby.lengTime = 1f;
        standby1.L = 1;
        standby1.Attack = 0;
        standby1.needGold = 0;
        iStandby.LevelAndGold.Add(standby1.L, standby1);
        // Called last because it looks up rows in the tables just filled.
        setItmValue();
    }

    public static void setItmValue()
    {
        // Unlock, maximum-level and per-use gold values are constants, rewritten on every call
        // whatever the saved levels. Each MAXLV matches the highest key in its item's table.
        iMysteryWater.unlockwv = 1;
        iMysteryWater.MAXLV = 5;
        iMysteryWater.useGold = 300;
        iFlurry.unlockwv = 7;
        iFlurry.MAXLV = 5;
        iFlurry.useGold = 500;
        iSpartanSouls.unlockwv = 9;
        iSpartanSouls.MAXLV = 5;
        iSpartanSouls.useGold = 500;
        iStandby.unlockwv = 18;
        iStandby.MAXLV = 1;
        iStandby.useGold = 800;
        iBoulder.unlockwv = 46;
        iBoulder.MAXLV = 5;
        iBoulder.useGold = 1500;

        // A saved level of 0 skips the block and leaves the item's previous attackValue, needGold
        // and NowLevel in place; a nonzero level must be a key in the table. Example:
        // Itm_BoulderLevel 2 gives attackValue 19000 and needGold 11300.
        if (GlobalVar.Itm_BoulderLevel != 0)
        {
            iBoulder.attackValue = iBoulder.LevelAndGold[GlobalVar.Itm_BoulderLevel].Attack;
            iBoulder.needGold = iBoulder.LevelAndGold[GlobalVar.Itm_BoulderLevel].needGold;
            iBoulder.NowLevel = GlobalVar.Itm_BoulderLevel;
        }
        if (GlobalVar.Itm_MysteryWaterLevel != 0)
        {
            iMysteryWater.attackValue = iMysteryWater.LevelAndGold[GlobalVar.Itm_MysteryWaterLevel].Attack;
            iMysteryWater.needGold = iMysteryWater.LevelAndGold[GlobalVar.Itm_MysteryWaterLevel].needGold;
            iMysteryWater.NowLevel = GlobalVar.Itm_MysteryWaterLevel;
        }
        if (GlobalVar.Itm_FlurryLevel != 0)
        {
            // attackValue is a float, so fractional Attack values carry over unchanged. Example:
            // Itm_FlurryLevel 2 gives attackValue 1.45, needGold 2100, stime 7 and lengTime 7.
            iFlurry.attackValue = iFlurry.LevelAndGold[GlobalVar.Itm_FlurryLevel].Attack;
            iFlurry.needGold = iFlurry.LevelAndGold[GlobalVar.Itm_FlurryLevel].needGold;
            iFlurry.stime = iFlurry.LevelAndGold[GlobalVar.Itm_FlurryLevel].stime;
            // lengTime is copied from stime, so the two match for this item once a nonzero level
            // has been applied.
            iFlurry.lengTime = iFlurry.stime;
            iFlurry.NowLevel = GlobalVar.Itm_FlurryLevel;
        }
        if (GlobalVar.Itm_SpartanSoulsLevel != 0)
        {
            iSpartanSouls.attackValue = iSpartanSouls.LevelAndGold[GlobalVar.Itm_SpartanSoulsLevel].Attack;
            iSpartanSouls.needGold = iSpartanSouls.LevelAndGold[GlobalVar.Itm_SpartanSoulsLevel].needGold;
            iSpartanSouls.stime = iSpartanSouls.LevelAndGold[GlobalVar.Itm_SpartanSoulsLevel].stime;
            iSpartanSouls.lengTime = iSpartanSouls.stime;
            iSpartanSouls.NowLevel = GlobalVar.Itm_SpartanSoulsLevel;
        }
        if (GlobalVar.Itm_StandbyLevel != 0)
        {
            iStandby.attackValue = iStandby.LevelAndGold[GlobalVar.Itm_StandbyLevel].Attack;
            // needGold is set to 0 directly rather than read from the row; the only row holds 0 as
            // well.
            iStandby.needGold = 0;
            iStandby.NowLevel = GlobalVar.Itm_StandbyLevel;
        }
    }
}
