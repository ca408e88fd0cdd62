/*
 * Shows the current and next-level stats of Leonidas (initType 0) or one of four MagicManager
 * entries (1 to 4), and lets the player spend gold to raise that level. Start saves the buy
 * button's art, disables the BaseCamera UICamera, scales the panel in and starts a refresh that
 * repeats once a second. doupgrade pays and levels up, opens the shop when gold is short, or only
 * closes at the cap. Closing shrinks the panel, and the tween's callback Behitdone re-enables the
 * camera and destroys the panel.
 */
using UnityEngine;
using System.Collections;

public class TitLeoAndSkillUpgrade : MonoBehaviour
{
    UICamera basewin;
    public GameObject pn;


    public UISprite icon;
    public UISprite txtname;
    public UILabel lvF;
    public UILabel lvT;
    public UILabel AF;
    public UILabel AT;
    public UILabel HF;
    public UILabel HT;
    public UILabel MF;
    public UILabel MT;
    public UILabel upgload;
    public UISprite text;
    public UISprite tioc;
    public UISprite tioc1;
    public UISlicedSprite buybg;


    public AudioClip uplvsound;

    public GameObject hFM;
    public GameObject hTM;

    public UISprite jiantou;
    public UISprite Lvto;
    public UISprite AicoT;
    public UISprite HicoT;
    public UISprite MicoT;

    /// <summary>
    /// 1 to 4 select WildAttack, MagicArrow, Protection and FierySouls. Any value outside 0 to 4
    /// leaves the labels as they are in the scene and makes doupgrade do nothing.
    /// </summary>
    public int initType;
    //0国王4魔法
    AudioSource AS;
    /// <summary>
    /// MagicManager rows compare levels with MAXLV + 1, which is 10, while doupgrade caps every row
    /// with a literal 10.
    /// </summary>
    int MAXLV=9;
    /// <summary>
    /// buybg's scene sprite, saved in Start before refreshValue can swap in the buy-coins or okBtn
    /// art.
    /// </summary>
    string upgradebg;
    /// <summary>
    /// Set by closeTit and never cleared.
    /// </summary>
    bool isclosing;
    void Awake()
    {
        // Only screens taller than 480 pixels switch the root to automatic sizing, and this object
        // must carry a UIRoot.
        if(Screen.height>480){
			UIRoot myRoot=(UIRoot)gameObject.GetComponent("UIRoot");
			myRoot.automatic=true;
		}
    }

    void Start()
    {
        // Read before the first refreshValue, which may overwrite buybg.spriteName.
        upgradebg = buybg.spriteName;
        refreshValue();
        basewin = (UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
        // Stays off until Behitdone, so that camera dispatches no input while the panel is open.
        basewin.enabled = false;

        // pn grows from scale 0 to its scene scale over 0.6 s, and closeTit runs the reverse.
        iTween.ScaleFrom(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));

        AS=(AudioSource)GameObject.Find("UI Root (2D)").GetComponent("AudioSource");

        StartCoroutine(refreshLoop());
    }
    /// <summary>
    /// Refreshes, waits one second and then starts a new copy of itself, so the labels follow gold
    /// and level changes. The chain ends when the object is destroyed.
    /// </summary>
    IEnumerator refreshLoop()
    {
        refreshValue();
        yield return new WaitForSeconds(1);
        StartCoroutine(refreshLoop());
    }

    /// <summary>
    /// Labels ending in F show current-level values and labels ending in T show next-level values.
    /// lvT is the current level plus one, even at the cap.
    /// </summary>
    void refreshValue()
    {
        // Each pass starts from the button's own art, kept in Start.
        buybg.spriteName = upgradebg;
        if (initType == 0)
        {
			// With too little gold the button becomes the localized buy-coins image and the price
			// is hidden; once gold suffices the price and the button's own art come back.
			if(GlobalVar.myGold<GameManager._Leonidas.NeedGlod){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
            icon.spriteName = "Leoico";
            txtname.spriteName = "Leonidastxt";

            lvF.text = GlobalVar.LeonidasLevel.ToString();
            lvT.text = (GlobalVar.LeonidasLevel + 1).ToString();
            AF.text = GlobalVar.LeonidasAttackValue.ToString();
            HF.text = GlobalVar.LeonidasLiveValue.ToString();
            MF.text = GlobalVar.AllMagicValue.ToString();

            text.spriteName = GlobalVar.gLanguageStr("textLeonidas");

            // The T labels are read right after getValue for the next level, and the price is read
            // only after getValue for the current level. At level 3, AT, HT and MT follow
            // getValue(4), while upgload follows getValue(3).
            GameManager._Leonidas.getValue(GlobalVar.LeonidasLevel + 1);

            AT.text = GameManager._Leonidas.LeonidasAttackValue.ToString();
            HT.text = GameManager._Leonidas.LeonidasLiveValue.ToString();
            MT.text = GameManager._Leonidas.AllMagicValue.ToString();

            GameManager._Leonidas.getValue(GlobalVar.LeonidasLevel);
            upgload.text = GameManager._Leonidas.NeedGlod.ToString();

        }
        else if (initType == 1)
        {
			if(GlobalVar.myGold<MagicManager.WildAttack.needGlod){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
            // Hidden on every MagicManager row. The Leonidas row never touches them.
            hFM.SetActive(false);
            hTM.SetActive(false);
            icon.spriteName = "Mag_MsIco";
            txtname.spriteName = GlobalVar.gLanguageStr("TxtWildAttack");

            lvF.text = GlobalVar.Mag_WildAttackLevel.ToString();
            lvT.text = (GlobalVar.Mag_WildAttackLevel + 1).ToString();
            AF.text = MagicManager.WildAttack.attackValue.ToString();
            MF.text = MagicManager.WildAttack.needMag.ToString();
			// With MAXLV 9 this test is level < 10. Level 9 fills the T labels from
			// LevelAndGold[10], and level 10 or more takes the else branch.
			if(GlobalVar.Mag_WildAttackLevel<MAXLV+1){
				AT.text = MagicManager.WildAttack.LevelAndGold[GlobalVar.Mag_WildAttackLevel+1].Attack.ToString();
				MT.text = MagicManager.WildAttack.LevelAndGold[GlobalVar.Mag_WildAttackLevel+1].needMag.ToString();
			}else{
				// At the cap the arrow and next-level icons are hidden, and okBtn replaces any
				// buy-coins art set above. Nothing in this class shows them again.
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				MicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
            upgload.text = MagicManager.WildAttack.needGlod.ToString();
            text.spriteName = GlobalVar.gLanguageStr("textWildAttack");


        }
        else if (initType == 2)
        {
			// Same steps as the WildAttack row, with MagicArrow's data.
			if(GlobalVar.myGold<MagicManager.MagicArrow.needGlod){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
            hFM.SetActive(false);
            hTM.SetActive(false);
            icon.spriteName = "Mag_Prico";
            txtname.spriteName = GlobalVar.gLanguageStr("TxtMagicArrow");

            lvF.text = GlobalVar.Mag_MagicArrowLevel.ToString();
            lvT.text = (GlobalVar.Mag_MagicArrowLevel + 1).ToString();
            AF.text = MagicManager.MagicArrow.attackValue.ToString();
            MF.text = MagicManager.MagicArrow.needMag.ToString();
			if(GlobalVar.Mag_MagicArrowLevel<MAXLV+1){
				AT.text = MagicManager.MagicArrow.LevelAndGold[GlobalVar.Mag_MagicArrowLevel+1].Attack.ToString();
				MT.text = MagicManager.MagicArrow.LevelAndGold[GlobalVar.Mag_MagicArrowLevel+1].needMag.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				MicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
            upgload.text = MagicManager.MagicArrow.needGlod.ToString();
            text.spriteName = GlobalVar.gLanguageStr("textMagicArrow");


        }
        else if (initType == 3)
        {
			// Same steps as the WildAttack row, with Protection's data.
			if(GlobalVar.myGold<MagicManager.Protection.needGlod){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
            hFM.SetActive(false);
            hTM.SetActive(false);
            icon.spriteName = "Mag_Frico";
            // Only this row sets tioc and tioc1. Other rows leave them as they are in the scene.
            tioc.spriteName = "Tico";
            tioc1.spriteName = "Tico";
            txtname.spriteName = GlobalVar.gLanguageStr("TxtProtection");

            lvF.text = GlobalVar.Mag_ProtectionLevel.ToString();
            lvT.text = (GlobalVar.Mag_ProtectionLevel + 1).ToString();
            AF.text = MagicManager.Protection.attackValue.ToString();
            MF.text = MagicManager.Protection.needMag.ToString();
			if(GlobalVar.Mag_ProtectionLevel<MAXLV+1){
				AT.text = MagicManager.Protection.LevelAndGold[GlobalVar.Mag_ProtectionLevel+1].Attack.ToString();
				MT.text = MagicManager.Protection.LevelAndGold[GlobalVar.Mag_ProtectionLevel+1].needMag.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				MicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
            upgload.text = MagicManager.Protection.needGlod.ToString();
            text.spriteName = GlobalVar.gLanguageStr("textProtection");


        }
        else if (initType == 4)
        {
			// Same steps as the WildAttack row, with FierySouls' data.
			if(GlobalVar.myGold<MagicManager.FierySouls.needGlod){
				buybg.spriteName=GlobalVar.gLanguageStr("BuyCoinsA");
				upgload.gameObject.SetActive(false);
			}else{
				upgload.gameObject.SetActive(true);
			}
            hFM.SetActive(false);
            hTM.SetActive(false);
            icon.spriteName = "Mag_FireySoulsico";
            txtname.spriteName = GlobalVar.gLanguageStr("TxtFierySouls");

            lvF.text = GlobalVar.Mag_FierySoulsLevel.ToString();
            lvT.text = (GlobalVar.Mag_FierySoulsLevel + 1).ToString();
            AF.text = MagicManager.FierySouls.attackValue.ToString();
            MF.text = MagicManager.FierySouls.needMag.ToString();
			if(GlobalVar.Mag_FierySoulsLevel<MAXLV+1){
				AT.text = MagicManager.FierySouls.LevelAndGold[GlobalVar.Mag_FierySoulsLevel+1].Attack.ToString();
				MT.text = MagicManager.FierySouls.LevelAndGold[GlobalVar.Mag_FierySoulsLevel+1].needMag.ToString();
			}else{
				jiantou.gameObject.SetActive(false);
				Lvto.gameObject.SetActive(false);
				AicoT.gameObject.SetActive(false);
				HicoT.gameObject.SetActive(false);
				MicoT.gameObject.SetActive(false);
				buybg.spriteName = "okBtn";
				upgload.gameObject.SetActive(false);
			}
            upgload.text = MagicManager.FierySouls.needGlod.ToString();
            text.spriteName = GlobalVar.gLanguageStr("textFireySouls");


        }
    }

    void doBack()
    {
        closeTit();
    }

    void closeTit()
    {
        isclosing = true;
        // iTween calls Behitdone on this object by its string name when the 0.6 s shrink ends, so
        // the string and the method name must match.
        iTween.ScaleTo(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo", "onComplete", "Behitdone", "onCompleteTarget", this.gameObject));
    }
    void Behitdone()
    {
        if (basewin != null)
        {
            // Hands input back to the camera turned off in Start.
            basewin.enabled = true;

        }
        Destroy(this.gameObject);
    }

    void dobuy()
    {
        // Loads UI/ShopPanl from Resources and keeps the instance in GlobalVar.shopObj. This panel
        // stays open under it.
        GlobalVar.shopObj = (GameObject)Instantiate(Resources.Load("UI/ShopPanl"));
    }

    /// <summary>
    /// doLeoAndSkillUpgrade sends this name on press. With gold 500, price 300 and level 3, gold
    /// drops to 200, the level becomes 4, the save runs and the panel closes. With gold 200 the
    /// shop opens instead, and at level 10 the panel only closes.
    /// </summary>
    void doupgrade()
    {
        // A tap while the panel is closing does nothing, so one panel upgrades once.
        if (isclosing)
            return;
        if (initType == 0)
        {

            if (GlobalVar.myGold >= GameManager._Leonidas.NeedGlod && GlobalVar.LeonidasLevel < 10)
            {
                GlobalVar.myGold = GlobalVar.myGold - GameManager._Leonidas.NeedGlod;
                GlobalVar.LeonidasLevel++;

                GameManager._Leonidas.setValue(GlobalVar.LeonidasLevel);

                GameManager.saveslot();
                closeTit();
                AS.PlayOneShot(uplvsound);
            }
            else if (GlobalVar.myGold < GameManager._Leonidas.NeedGlod && GlobalVar.LeonidasLevel < 10)
            {
                dobuy();
            }
            else
            {
                // Reached only at level 10 or above, whatever the gold.
                closeTit();
            }



        }
        else if (initType == 1)
        {
            // MagicManager rows recompute stats through setMagValue, which takes no level and runs
            // only after the level field is incremented.
            if (GlobalVar.myGold >= MagicManager.WildAttack.needGlod && GlobalVar.Mag_WildAttackLevel < 10)
            {
                GlobalVar.myGold = GlobalVar.myGold - MagicManager.WildAttack.needGlod;
                GlobalVar.Mag_WildAttackLevel++;
                MagicManager.setMagValue();
                GameManager.saveslot();
                closeTit();
                AS.PlayOneShot(uplvsound);
            }
            else if (GlobalVar.myGold < MagicManager.WildAttack.needGlod && GlobalVar.Mag_WildAttackLevel < 10)
            {
                dobuy();
            }
            else
            {
                closeTit();
            }


        }
        else if (initType == 2)
        {
            // Same as the WildAttack branch, with MagicArrow's price and level.
            if (GlobalVar.myGold >= MagicManager.MagicArrow.needGlod && GlobalVar.Mag_MagicArrowLevel < 10)
            {
                GlobalVar.myGold = GlobalVar.myGold - MagicManager.MagicArrow.needGlod;
                GlobalVar.Mag_MagicArrowLevel++;
                MagicManager.setMagValue();
                GameManager.saveslot();
                closeTit();
                AS.PlayOneShot(uplvsound);
            }
            else if (GlobalVar.myGold < MagicManager.MagicArrow.needGlod && GlobalVar.Mag_MagicArrowLevel < 10)
            {
                dobuy();
            }
            else
            {
                closeTit();
            }



        }
        else if (initType == 3)
        {
            // Same as the WildAttack branch, with Protection's price and level.
            if (GlobalVar.myGold >= MagicManager.Protection.needGlod && GlobalVar.Mag_ProtectionLevel < 10)
            {
                GlobalVar.myGold = GlobalVar.myGold - MagicManager.Protection.needGlod;
                GlobalVar.Mag_ProtectionLevel++;
                MagicManager.setMagValue();
                GameManager.saveslot();
                closeTit();
                AS.PlayOneShot(uplvsound);
            }
            else if (GlobalVar.myGold < MagicManager.Protection.needGlod && GlobalVar.Mag_ProtectionLevel < 10)
            {
                dobuy();
            }
            else
            {
                closeTit();
            }



        }
        else if (initType == 4)
        {
            // Same as the WildAttack branch, with FierySouls' price and level.
            if (GlobalVar.myGold >= MagicManager.FierySouls.needGlod && GlobalVar.Mag_FierySoulsLevel < 10)
            {
                GlobalVar.myGold = GlobalVar.myGold - MagicManager.FierySouls.needGlod;
                GlobalVar.Mag_FierySoulsLevel++;
                MagicManager.setMagValue();
                GameManager.saveslot();
                closeTit();
                AS.PlayOneShot(uplvsound);
            }
            else if (GlobalVar.myGold < MagicManager.FierySouls.needGlod && GlobalVar.Mag_FierySoulsLevel < 10)
            {
                dobuy();
            }
            else
            {
                closeTit();
            }



        }
    }
}
