/*
 * Holds the hero's stats for one level and can push them into GlobalVar. getValue picks a fixed
 * stat set for levels 1 to 10 through an if-else chain. setValue calls getValue, then copies the
 * stats into GlobalVar, all except NeedGlod and LeonidasLevelMAX. The field initializers equal the
 * level-1 set.
 */
using UnityEngine;

public class Leonidas : MonoBehaviour
{
    public int LeonidasLevel = 1;
    public float LeonidasLiveValue = 100;
    public float LeonidasDefenseValue;//盔甲 护盾 
    public float LeonidasAttackValue = 8;
    /// <summary>
    /// 10 matches the highest level that getValue handles.
    /// </summary>
    public int LeonidasLevelMAX = 10;
    public float AllMagicValue = 50;
    public float MagicAddBase = 0.8f;
    public float myMagicValue;//魔法能量值
    public float MagicAdd;
    public int NeedGlod;

    public Leonidas(int l)
    {
        getValue(l);
    }

    /// <summary>
    /// getValue must run first so that the copied fields belong to lv. MagicAdd is not assigned by
    /// getValue, so it carries whatever value the field already holds. Example: setValue(3) stores
    /// attack 19, life 280, AllMagicValue 120 and MagicAddBase 0.85 in GlobalVar.
    /// </summary>
    public void setValue(int lv)
    {
        getValue(lv);
        GlobalVar.LeonidasLevel = lv;
        GlobalVar.LeonidasLiveValue = LeonidasLiveValue;
        GlobalVar.LeonidasDefenseValue = LeonidasDefenseValue;
        GlobalVar.LeonidasAttackValue = LeonidasAttackValue;
        GlobalVar.myMagicValue = myMagicValue;
        GlobalVar.AllMagicValue = AllMagicValue;
        GlobalVar.MagicAddBase = MagicAddBase;
        GlobalVar.MagicAdd = MagicAdd;

    }

    /// <summary>
    /// LeonidasLevel is set to lv before the chain, so a level outside 1 to 10 changes
    /// LeonidasLevel but leaves every other stat as it was. Each branch resets myMagicValue and
    /// LeonidasDefenseValue to 0.
    /// </summary>
    public void getValue(int lv)
    {
        LeonidasLevel = lv;
        if (lv == 1)
        {
            LeonidasAttackValue = 8;
            LeonidasLiveValue = 100;
            MagicAddBase = 0.8f;
            AllMagicValue = 50;
            NeedGlod = 100;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 2)
        {
            LeonidasAttackValue = 12;
            LeonidasLiveValue = 170;
            MagicAddBase = 0.8f;
            AllMagicValue = 80;
            NeedGlod = 300;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 3)
        {
            LeonidasAttackValue = 19;
            LeonidasLiveValue = 280;
            MagicAddBase = 0.85f;
            AllMagicValue = 120;
            NeedGlod = 950;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 4)
        {
            LeonidasAttackValue = 25;
            LeonidasLiveValue = 398;
            MagicAddBase = 0.85f;
            AllMagicValue = 150;
            NeedGlod = 2000;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 5)
        {
            LeonidasAttackValue = 36;
            LeonidasLiveValue = 588;
            MagicAddBase = 0.9f;
            AllMagicValue = 190;
            NeedGlod = 3650;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 6)
        {
            LeonidasAttackValue = 46;
            LeonidasLiveValue = 868;
            MagicAddBase = 0.9f;
            AllMagicValue = 240;
            NeedGlod = 6000;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 7)
        {
            LeonidasAttackValue = 58;
            LeonidasLiveValue = 1198;
            MagicAddBase = 0.95f;
            AllMagicValue = 290;
            NeedGlod = 8500;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 8)
        {
            LeonidasAttackValue = 78;
            LeonidasLiveValue = 1701;
            MagicAddBase = 0.95f;
            AllMagicValue = 340;
            NeedGlod = 12000;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 9)
        {
            LeonidasAttackValue = 91;
            LeonidasLiveValue = 2100;
            MagicAddBase = 1.0f;
            AllMagicValue = 400;
            NeedGlod = 20000;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
        else if (lv == 10)
        {
            LeonidasAttackValue = 105;
            LeonidasLiveValue = 2558;
            MagicAddBase = 1.05f;
            AllMagicValue = 460;
            NeedGlod = 0;
            LeonidasDefenseValue = 0f;
            myMagicValue = 0f;
        }
    }
}
