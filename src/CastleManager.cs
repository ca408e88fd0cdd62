/*
 * Builds the per-level stat and cost tables for five castle structures, then copies each
 * structure's saved level into its live fields. The five CastleClass instances are static, so all
 * code shares one set. initCas clears each table, refills it with fixed rows keyed by each row's
 * L, then calls setCasValue. setCasValue sets each structure's unlock and maximum-level values.
 * For each structure whose saved level in GlobalVar is not zero, it looks that level up in the
 * table, so the tables must already be filled before it runs on its own.
 */
using UnityEngine;

public class CastleManager : MonoBehaviour
{
    /// <summary>
    /// Static fields are created once, when the class is first used; each is tagged with its
    /// CastleEnum value, and YinbiBase is tagged with CastleEnum.Prolificacy.
    /// </summary>
    public static CastleClass CastleGate = new CastleClass(CastleEnum.CastleGate);
    public static CastleClass Renkou = new CastleClass(CastleEnum.RenKou);
    public static CastleClass ArcherTower = new CastleClass(CastleEnum.ArcherTower);
    public static CastleClass WitchTower = new CastleClass(CastleEnum.WitchTower);
    public static CastleClass YinbiBase = new CastleClass(CastleEnum.Prolificacy);

    /// <summary>
    /// Clearing before adding lets this run more than once; without it, a second call would add
    /// keys that are already present in each table.
    /// </summary>
    public static void initCas()
    {
        CastleGate.LevelAndGold.Clear();
        Renkou.LevelAndGold.Clear();
        ArcherTower.LevelAndGold.Clear();
        WitchTower.LevelAndGold.Clear();
        YinbiBase.LevelAndGold.Clear();

        // 城门
        CastleLeverAndGold cg1 = new CastleLeverAndGold();
        // Each row's L doubles as its key in LevelAndGold, so L values must stay unique within one
        // structure's table.
        cg1.L = 1;
        cg1.Attack = 250;
        cg1.needGold = 1000;
        CastleGate.LevelAndGold.Add(cg1.L, cg1);

        CastleLeverAndGold cg2 = new CastleLeverAndGold();
        cg2.L = 2;
        cg2.Attack = 1000;
        cg2.needGold = 5000;
        CastleGate.LevelAndGold.Add(cg2.L, cg2);


        CastleLeverAndGold cg3 = new CastleLeverAndGold();
        cg3.L = 3;
        cg3.Attack = 2000;
        cg3.needGold = 10000;
        CastleGate.LevelAndGold.Add(cg3.L, cg3);


        CastleLeverAndGold cg4 = new CastleLeverAndGold();
        cg4.L = 4;
        cg4.Attack = 5000;
        cg4.needGold = 15000;
        CastleGate.LevelAndGold.Add(cg4.L, cg4);

        CastleLeverAndGold cg5 = new CastleLeverAndGold();
        cg5.L = 5;
        cg5.Attack = 10000;
        cg5.needGold = 30000;
        CastleGate.LevelAndGold.Add(cg5.L, cg5);

        //人口	
        CastleLeverAndGold renkou1 = new CastleLeverAndGold();
        renkou1.L = 1;
        renkou1.Attack = 15;
        renkou1.needGold = 100;
        Renkou.LevelAndGold.Add(renkou1.L, renkou1);


        CastleLeverAndGold renkou2 = new CastleLeverAndGold();
        renkou2.L = 2;
        renkou2.Attack = 25;
        renkou2.needGold = 1000;
        Renkou.LevelAndGold.Add(renkou2.L, renkou2);


        CastleLeverAndGold renkou3 = new CastleLeverAndGold();
        renkou3.L = 3;
        renkou3.Attack = 50;
        renkou3.needGold = 5000;
        Renkou.LevelAndGold.Add(renkou3.L, renkou3);


        CastleLeverAndGold renkou4 = new CastleLeverAndGold();
        renkou4.L = 4;
        renkou4.Attack = 75;
        renkou4.needGold = 10000;
        Renkou.LevelAndGold.Add(renkou4.L, renkou4);

        CastleLeverAndGold renkou5 = new CastleLeverAndGold();
        renkou5.L = 5;
        renkou5.Attack = 100;
        renkou5.needGold = 20000;
        Renkou.LevelAndGold.Add(renkou5.L, renkou5);


        //箭塔	    BUFF为弓箭兵攻击
        CastleLeverAndGold archer0 = new CastleLeverAndGold();
        // The archer table has an extra row keyed -1 beside levels 1 to 10. It has the same Attack
        // as level 1 and a lower needGold (300 against 900). setCasValue reaches it only when the
        // saved archer level is -1, since only zero is skipped.
        archer0.L = -1;
        archer0.Attack = 15;
        archer0.needGold = 300;
        ArcherTower.LevelAndGold.Add(archer0.L, archer0);

        CastleLeverAndGold archer1 = new CastleLeverAndGold();
        archer1.L = 1;
        archer1.Attack = 15;
        archer1.needGold = 900;
        ArcherTower.LevelAndGold.Add(archer1.L, archer1);


        CastleLeverAndGold archer2 = new CastleLeverAndGold();
        archer2.L = 2;
        archer2.Attack = 22;
        archer2.needGold = 2000;
        ArcherTower.LevelAndGold.Add(archer2.L, archer2);


        CastleLeverAndGold archer3 = new CastleLeverAndGold();
        archer3.L = 3;
        archer3.Attack = 28;
        archer3.needGold = 3600;
        ArcherTower.LevelAndGold.Add(archer3.L, archer3);

        CastleLeverAndGold archer4 = new CastleLeverAndGold();
        archer4.L = 4;
        archer4.Attack = 36;
        archer4.needGold = 5500;
        ArcherTower.LevelAndGold.Add(archer4.L, archer4);


        CastleLeverAndGold archer5 = new CastleLeverAndGold();
        archer5.L = 5;
        archer5.Attack = 46;
        archer5.needGold = 8320;
        ArcherTower.LevelAndGold.Add(archer5.L, archer5);
        CastleLeverAndGold archer6 = new CastleLeverAndGold();
        archer6.L = 6;
        archer6.Attack = 56;
        archer6.needGold = 12500;
        ArcherTower.LevelAndGold.Add(archer6.L, archer6);
        CastleLeverAndGold archer7 = new CastleLeverAndGold();
        archer7.L = 7;
        archer7.Attack = 68;
        archer7.needGold = 18300;
        ArcherTower.LevelAndGold.Add(archer7.L, archer7);
        CastleLeverAndGold archer8 = new CastleLeverAndGold();
        archer8.L = 8;
        archer8.Attack = 80;
        archer8.needGold = 25000;
        ArcherTower.LevelAndGold.Add(archer8.L, archer8);
        CastleLeverAndGold archer9 = new CastleLeverAndGold();
        archer9.L = 9;
        archer9.Attack = 92;
        archer9.needGold = 40000;
        ArcherTower.LevelAndGold.Add(archer9.L, archer9);
        CastleLeverAndGold archer10 = new CastleLeverAndGold();
        archer10.L = 10;
        archer10.Attack = 105;
        archer10.needGold = 9999999;
        ArcherTower.LevelAndGold.Add(archer10.L, archer10);

        //魔法塔	    BUFF为法师攻击
        CastleLeverAndGold witch0 = new CastleLeverAndGold();
        // Same layout as the archer table: a row keyed -1 with level 1's Attack (60) and a smaller
        // needGold (3580 against 6820).
        witch0.L = -1;
        witch0.Attack = 60;
        witch0.needGold = 3580;
        WitchTower.LevelAndGold.Add(witch0.L, witch0);
        CastleLeverAndGold witch1 = new CastleLeverAndGold();
        witch1.L = 1;
        witch1.Attack = 60;
        witch1.needGold = 6820;
        WitchTower.LevelAndGold.Add(witch1.L, witch1);
        CastleLeverAndGold witch2 = new CastleLeverAndGold();
        witch2.L = 2;
        witch2.Attack = 76;
        witch2.needGold = 7900;
        WitchTower.LevelAndGold.Add(witch2.L, witch2);
        CastleLeverAndGold witch3 = new CastleLeverAndGold();
        witch3.L = 3;
        witch3.Attack = 92;
        witch3.needGold = 9100;
        WitchTower.LevelAndGold.Add(witch3.L, witch3);
        CastleLeverAndGold witch4 = new CastleLeverAndGold();
        witch4.L = 4;
        witch4.Attack = 108;
        witch4.needGold = 12100;
        WitchTower.LevelAndGold.Add(witch4.L, witch4);
        CastleLeverAndGold witch5 = new CastleLeverAndGold();
        witch5.L = 5;
        witch5.Attack = 125;
        witch5.needGold = 16800;
        WitchTower.LevelAndGold.Add(witch5.L, witch5);
        CastleLeverAndGold witch6 = new CastleLeverAndGold();
        witch6.L = 6;
        witch6.Attack = 155;
        witch6.needGold = 20900;
        WitchTower.LevelAndGold.Add(witch6.L, witch6);
        CastleLeverAndGold witch7 = new CastleLeverAndGold();
        witch7.L = 7;
        witch7.Attack = 171;
        witch7.needGold = 24800;
        WitchTower.LevelAndGold.Add(witch7.L, witch7);
        CastleLeverAndGold witch8 = new CastleLeverAndGold();
        witch8.L = 8;
        witch8.Attack = 188;
        witch8.needGold = 31750;
        WitchTower.LevelAndGold.Add(witch8.L, witch8);
        CastleLeverAndGold witch9 = new CastleLeverAndGold();
        witch9.L = 9;
        witch9.Attack = 210;
        witch9.needGold = 40000;
        WitchTower.LevelAndGold.Add(witch9.L, witch9);
        CastleLeverAndGold witch10 = new CastleLeverAndGold();
        witch10.L = 10;
        witch10.Attack = 235;
        witch10.needGold = 99999999;
        WitchTower.LevelAndGold.Add(witch10.L, witch10);

        //银币基坑  方便计算
        CastleLeverAndGold yinbi1 = new CastleLeverAndGold();
        // YinbiBase rows set only L and needGold, so their Attack keeps its default; setCasValue
        // never reads Attack for this structure.
        yinbi1.L = 1;

        yinbi1.needGold = 10000;
        YinbiBase.LevelAndGold.Add(yinbi1.L, yinbi1);

        CastleLeverAndGold yinbi2 = new CastleLeverAndGold();
        yinbi2.L = 2;

        yinbi2.needGold = 50000;
        YinbiBase.LevelAndGold.Add(yinbi2.L, yinbi2);


        CastleLeverAndGold yinbi3 = new CastleLeverAndGold();
        yinbi3.L = 3;

        // The last row's needGold is 0, and setCasValue copies it unchanged when the saved level
        // is 3.
        yinbi3.needGold = 0;
        YinbiBase.LevelAndGold.Add(yinbi3.L, yinbi3);

        // setCasValue indexes these tables, so it has to run after every row above has been added.
        setCasValue();
    }

    public static void setCasValue()
    {
        // Unlock and maximum-level values are fixed constants, rewritten on every call. Each MAXLV
        // matches the highest positive key in its table (5, 5, 10, 10, 3).
        CastleGate.unlockwv = 0;
        CastleGate.MAXLV = 5;
        Renkou.unlockwv = 0;
        Renkou.MAXLV = 5;
        ArcherTower.unlockwv = 10;
        ArcherTower.MAXLV = 10;
        WitchTower.unlockwv = 39;
        WitchTower.MAXLV = 10;
        YinbiBase.unlockwv = 41;
        YinbiBase.MAXLV = 3;

        // A saved level of 0 skips the block and leaves attackValue, needGold and NowLevel with
        // whatever they held before. Any other value must be a key in the table or the lookup
        // fails; for the gate, levels above 5 have no row. Example: CastleGateLever 3 gives
        // attackValue 2000, needGold 10000 and NowLevel 3.
        if (GlobalVar.CastleGateLever != 0)
        {
            CastleGate.attackValue = CastleGate.LevelAndGold[GlobalVar.CastleGateLever].Attack;
            CastleGate.needGold = CastleGate.LevelAndGold[GlobalVar.CastleGateLever].needGold;
            CastleGate.NowLevel = GlobalVar.CastleGateLever;
        }
        if (GlobalVar.RenkouLever != 0)
        {
            Renkou.attackValue = Renkou.LevelAndGold[GlobalVar.RenkouLever].Attack;
            Renkou.needGold = Renkou.LevelAndGold[GlobalVar.RenkouLever].needGold;
            Renkou.NowLevel = GlobalVar.RenkouLever;
        }
        if (GlobalVar.ArcherTowerLever != 0)
        {
            // Example: ArcherTowerLever 4 gives attackValue 36 and needGold 5500, both taken from
            // the row for the current level.
            ArcherTower.attackValue = ArcherTower.LevelAndGold[GlobalVar.ArcherTowerLever].Attack;
            ArcherTower.needGold = ArcherTower.LevelAndGold[GlobalVar.ArcherTowerLever].needGold;
            ArcherTower.NowLevel = GlobalVar.ArcherTowerLever;
        }
        if (GlobalVar.WitchTowerLever != 0)
        {
            WitchTower.attackValue = WitchTower.LevelAndGold[GlobalVar.WitchTowerLever].Attack;
            WitchTower.needGold = WitchTower.LevelAndGold[GlobalVar.WitchTowerLever].needGold;
            WitchTower.NowLevel = GlobalVar.WitchTowerLever;
        }
        if (GlobalVar.YinbiLeverBase != 0)
        {
            // Only needGold and NowLevel are copied here; attackValue is left untouched, in line
            // with rows that carry no Attack.
            YinbiBase.needGold = YinbiBase.LevelAndGold[GlobalVar.YinbiLeverBase].needGold;
            YinbiBase.NowLevel = GlobalVar.YinbiLeverBase;
        }
    }
}
