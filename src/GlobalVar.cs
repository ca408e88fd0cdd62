/*
 * Holds game-wide state as static fields on a MonoBehaviour: currency and population counters,
 * upgrade levels, troop unlocks, hero stats, magic and item levels, sound and music switches, PvP
 * tallies and screenshot bookkeeping. Other scripts read and write these fields directly, so each
 * value is shared by every scene and object for the life of the process. initsound must run before
 * the cached AudioClip and sprite fields are used, because they stay null until it loads them. The
 * static methods wrap the banner ad calls, reset and advance a five-slot screenshot cycle, and
 * build language-specific resource keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GlobalVar : MonoBehaviour
{
    /// <summary>
    /// Hit, pickup and spell clips filled by initsound; each is null until that call.
    /// </summary>
    public static AudioClip SdSwordsmanHitc;
    public static AudioClip SdPikemanHitc;
    public static AudioClip SdArcherHitc;
    public static AudioClip SdCavalryHitc;
    public static AudioClip SdArmored_SwordsmanHitc;
    public static AudioClip SdWitchHitc;
    public static AudioClip SdRoyal_GuardsHitc;
    public static AudioClip SdRoyal_KnightHitc;
    public static AudioClip Sdherohit1c;
    public static AudioClip Sdherohit2c;
    public static AudioClip BianFuIn;
    public static AudioClip BianFuOut;
    public static AudioClip Sdmag1c;
    public static AudioClip SdPikeupCoin;
    public static AudioClip SdPikeupSliver;
    public static AudioClip selectok;
    public static int BloodEffectCount = 0;

    public static bool SdSwordsmanHit = false;
    public static bool SdPikemanHit = false;
    public static bool SdArcherHit = false;
    public static bool SdCavalryHit = false;
    public static bool SdArmored_SwordsmanHit = false;
    public static bool SdWitchHit = false;
    public static bool SdRoyal_GuardsHit = false;
    public static bool SdRoyal_KnightHit = false;
    public static int myYinbi = 0;
    public static int myGold = 0;
    public static int myRenkou = 0;
    public static int YinbiLever = 0;
    public static int YinbiLeverBase = 1;
    public static int AllowYinbi = 40;
    public static int RenkouLever = 1;
    public static int AllowRenkou = 20;
    public static int unlockYinbiLeverBase = 0;
    public static int CastleGateLever = 0;
    public static int ArcherTowerLever = 0;
    public static int WitchTowerLever = 0; 
    public static string UUID;
    public static DateTime installDate;
    public static string turnSense;
    /// <summary>
    /// Troop slots; only the first starts filled, with Swordsman, and the rest start as None.
    /// </summary>
    public static CharecterEnum An1 = CharecterEnum.Swordsman;
    public static CharecterEnum An2 = CharecterEnum.None;
    public static CharecterEnum An3 = CharecterEnum.None;
    public static CharecterEnum An4 = CharecterEnum.None;
    public static CharecterEnum An5 = CharecterEnum.None;
    public static int LeonidasLevel = 1;
    public static float LeonidasLiveValue = 100;
    public static float LeonidasDefenseValue = 0;
    public static float LeonidasAttackValue = 8;
    public static float myMagicValue = 0;
    public static float AllMagicValue = 100;
    public static float MagicAddBase = 0.8f;
    public static float MagicAdd = 0.0f;
    /// <summary>
    /// While true, HEROScript ignores steering, so a tap on a button does not also move the hero.
    /// </summary>
    public static bool ishitBtn = false;
    public static int Arm_Swordsman = 1;
    public static int Arm_Pikeman = 0;
    public static int Arm_Archer = 0;
    public static int Arm_Armored_Swordsman = 0;
    public static int Arm_Warlock = 0;
    public static int Arm_Cavalry = 0;
    public static int Arm_Royal_Guards = 0;
    public static int Arm_Witch = 0;
    public static int Arm_Royal_Knight = 0;
    public static int Mag_WildAttackLevel = 1;
    public static int Mag_WildAttackjingyan = 0;
    public static int Mag_MagicArrowLevel = 0;
    public static int Mag_MagicArrowjingyan = 0;
    public static int Mag_FierySoulsLevel = 0;
    public static int Mag_FierySoulsjingyan = 0;
    public static int Mag_ProtectionLevel = 0;
    public static int Mag_Protectionjingyan = 0;
    public static int Itm_MysteryWaterLevel = 1;
    public static int Itm_MysteryWaterCount = 0;
    public static int Itm_FlurryLevel = 1;
    public static int Itm_FlurryCount = 0;
    public static int Itm_SpartanSoulsLevel = 1;
    public static int Itm_SpartanSoulsCount = 0;
    public static int Itm_StandbyLevel = 1;
    public static int Itm_StandbyCount = 0;
    public static int Itm_BoulderLevel = 1;
    public static int Itm_BoulderCount = 0;
    public static bool StandbyFlag = false;
    public static bool StandbyOFlag = false;
    public static int nowWave = 1;
    /// <summary>
    /// HEROScript reads input only while this is true; gateScript clears it when a gate falls,
    /// which ends steering and stops gate shaking.
    /// </summary>
    public static bool isable = true;
    /// <summary>
    /// gateScript sets this to true when the enemy gate falls outside PvP, and false when the
    /// S-side gate falls.
    /// </summary>
    public static bool isSwin = false;
    public static int collectedGlod = 0;
    public static int collectedGlodAll = 0;
    public static int collectedGlodCash = 0;
    public static long timerjishi;
    /// <summary>
    /// Picks the tutorial text object in the JC scripts and whether gLanguageStr appends its
    /// suffix.
    /// </summary>
    public static Language language = Language.Chinese;
    public static int isDouble = 0;
    public static int Infinity = 0;
    public static List<CharecterEnum> selectTroopTep=new List<CharecterEnum>();
    public static string Nowbuy;
    public static int pvpwintimes=0; 
    public static int pvptimes=0;
    public static float pvpshenglv=0; 
    public static int bgSound = 0;
    /// <summary>
    /// gateScript fades this object's audio on a loss, so it must be assigned before a gate can
    /// fall.
    /// </summary>
    public static bgmusicScript bgMusic;
    public static bool iszhanting=false;
    public static bool isDesGate=false;
    /// <summary>
    /// While true, HEROScript skips all steering input.
    /// </summary>
    public static bool isdoWildAttack = false;
    public static int jiesuoBigClass = 0;
    public static int jiesuoSmallClass = 0;
    public static int unlockMode = 1;
    /// <summary>
    /// HEROScript and gateScript treat -1 as PvP, where they exchange messages through PvP; any
    /// other value is the single-player path.
    /// </summary>
    public static int NowMode = 0;
    public static GameObject shopObj;
    public static int completed = 0;
    public static bool isrestore = false;
    public static int ismuisc = 1;
    public static int ismuiscEffect = 1;
    /// <summary>
    /// doJT captures only while this is 1.
    /// </summary>
    public static int isopenJT = 1;
    public static GameObject YDandRKLeftVec;
    public static GameObject YD;
    public static GameObject GD;
    public static int GM_CollectedCoins = 0;
    public static int GM_CollectedSilver = 0;
    public static bool isgamecenter = false;
    /// <summary>
    /// JT_now names the next screenshot slot (1 to 5); JT_count counts stored shots, capped at 5.
    /// </summary>
    public static int JT_count=0;
    public static int JT_now=1;
    public static int JT_WTCount = 3;
    public static int JT_MGCount = 3;
    public static int JT_FSCount = 3;
    public static int JT_JuShiCount = 3;
    public static int JT_HJCount = 3;
    public static int JT_SBDCount = 3;
    /// <summary>
    /// showads shows the banner only for 1 or this default -1.
    /// </summary>
    public static int showadv=-1;
    public static int isgetFBconis = 0;
    public static int isgetTWconis = 0;
    public static bool jailbreak = false;
    public static DateTime showern=new DateTime(2013,2,28);
    /// <summary>
    /// Faction letter, "E" or "S", compared with each hero's myZY in PvP to decide control, facing
    /// and outcome.
    /// </summary>
    public static string myZY="E";
    public static int nowVersion=138;
    public static int newestVersion=-1;
    public static bool isFree=true;
    public static int istapjoy=0;
    public static bool islimei=false;
    /// <summary>
    /// Chooses which MbtnScript domag1 drives and whether JC_4 moves its indicator.
    /// </summary>
    public static bool forpad = false;
    /// <summary>
    /// Any showadv other than 1 or -1, such as 0, leaves the banner hidden.
    /// </summary>
    public static void showads()
    {
        if (showadv == 1 || showadv == -1)
        {
            AdMobUnityPlugin.ShowAds();
            AdMobUnityPlugin.SetBanner("IAB_BANNER");
        }
    }
    public static void closeads()
    {
        AdMobUnityPlugin.HideAds();
    }
    /// <summary>
    /// Restores the screenshot cycle to slot 1 with no shots counted, sets the six per-type counts
    /// back to 3 and clears both coin flags.
    /// </summary>
    public static void resetJT()
    {
        JT_count = 0;
        JT_now = 1;
        JT_WTCount = 3;
        JT_MGCount = 3;
        JT_FSCount = 3;
        JT_JuShiCount = 3;
        JT_HJCount = 3;
        JT_SBDCount = 3;
        isgetFBconis = 0;
        isgetTWconis = 0;
    }
    /// <summary>
    /// Files rotate through Screenshot1.png to Screenshot5.png: from a reset, five calls write
    /// slots 1 to 5 and JT_now wraps from 6 to 1, so the sixth call overwrites Screenshot1.png
    /// while JT_count is pushed to 6 and clamped back to 5.
    /// </summary>
    public static void doJT()
    {
        if(isopenJT==1){
            Application.CaptureScreenshot("Screenshot" + JT_now.ToString() + ".png");
            JT_now++;
            JT_count++;
            if (JT_count > 5)
            {
                JT_count = 5;
            }
            if (JT_now > 5)
            {
                JT_now = 1;
            }
        }
    }
    /// <summary>
    /// Loads two UI prefabs and the clips from Resources paths; a path not found under a Resources
    /// folder leaves its field null.
    /// </summary>
    public static void initsound() {
        YD = (GameObject)Resources.Load("UI/YdSprite");
        GD = (GameObject)Resources.Load("UI/goldsSprite");
        selectok = (AudioClip)Resources.Load("sounds/selectok");
        SdPikeupCoin = (AudioClip)Resources.Load("sounds/Pickup_Coins12");
        SdPikeupSliver = (AudioClip)Resources.Load("sounds/Pickup_Coins01");
        SdSwordsmanHitc = (AudioClip)Resources.Load("sounds/swordhit4");
        SdPikemanHitc = (AudioClip)Resources.Load("sounds/mao1");
        SdArcherHitc = (AudioClip)Resources.Load("sounds/acher");
        SdCavalryHitc = (AudioClip)Resources.Load("sounds/swordhit3");
        SdArmored_SwordsmanHitc = (AudioClip)Resources.Load("sounds/swordhit2");
        SdWitchHitc = (AudioClip)Resources.Load("sounds/Witch");
        SdRoyal_GuardsHitc = (AudioClip)Resources.Load("sounds/swordhit7");
        SdRoyal_KnightHitc = (AudioClip)Resources.Load("sounds/swordhit6");
        Sdherohit1c = (AudioClip)Resources.Load("sounds/HeroSword1");
        Sdherohit2c = (AudioClip)Resources.Load("sounds/HeroSword2");
        Sdmag1c = (AudioClip)Resources.Load("sounds/magic1");
    }
    
    /// <summary>
    /// Adds the "CN" suffix to a resource key only for Chinese, so "title" becomes "titleCN"; any
    /// other language gets the key unchanged.
    /// </summary>
    public static String gLanguageStr(String str)
    {
        if (GlobalVar.language == Language.Chinese)
        {
            return str + "CN";
        }
        else return str;
    }
   
}
