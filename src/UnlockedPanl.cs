/*
 * Pops up a notice for something newly unlocked, chosen by thetype, and restores the screen behind
 * it when dismissed. Start turns off whichever of the BaseCamera and SecCamera UICameras exist,
 * scales the panel in, and sets the title, icon, name and description sprites, mostly from
 * localized names. Types 4 to 20 also store a category and index pair in GlobalVar.jiesuoBigClass
 * and jiesuoSmallClass, which gantanhaoSmall compares against its own pair. doBack shrinks the
 * panel and may message Main Camera, and Behitdone turns the cameras back on and destroys the
 * panel.
 */
using UnityEngine;
using System.Collections;

public class UnlockedPanl : MonoBehaviour {
	/// <summary>
	/// Null when no object of that name exists at Start. Behitdone skips null cameras.
	/// </summary>
	UICamera basewin ;
	UICamera secwin ;
	public GameObject pn ;
	public UISprite ico ;
	public UISprite tname ;
	public UISprite text ;
	public UISprite title ;
	public GameObject icobg ;
	/// <summary>
	/// nd and tms are hidden at Start and shown only for thetype 21, which also writes ndt and tmst
	/// and hides icobg and title.
	/// </summary>
	public UISprite nd ;
	public UISprite tms ;
	public UILabel ndt ;
	public UILabel tmst ;

	/// <summary>
	/// 0 makes doBack only close. Any other value also sends go to Main Camera 0.6 s later.
	/// </summary>
	public int iscloseflag;

	/// <summary>
	/// Overwritten by dogo with the object named Main Camera, whatever the scene assigned.
	/// </summary>
	public GameObject msg;
	
	/// <summary>
	/// Start also handles 21, a completion-stats layout. Values with no branch leave every sprite
	/// as it is in the scene and the jiesuo pair unchanged.
	/// </summary>
	public int thetype; 
	// 1 魔箭
	// 2 防护
	// 3 火魂
	// 4 SwMan
	// 5 water
	// 6 Pkman
	// 7 Archer
	// 8 flurry
	// 9 Souls
	//10 A tower
	//11 ASwMan
	//12  WLock
	//13 standby
	//14 cavalry
	//15 RGuards
	//16 witch
	//17 RKnight
	//18 w tower
	//19 Proli
	//20 boulder
	
	void Awake(){
		// Automatic sizing is turned on unless GlobalVar.forpad is set, and this object must carry
		// a UIRoot.
		if (!GlobalVar.forpad) {
			UIRoot myRoot = (UIRoot)gameObject.GetComponent ("UIRoot");
			myRoot.automatic = true;
				}
	}
		
	void Start () {
        // Hidden before the thetype branches. Only thetype 21 shows them again.
        nd.gameObject.SetActive(false);
        tms.gameObject.SetActive(false);
        // Each camera is disabled only if its object exists, so a scene may hold either camera,
        // both or neither.
        if (GameObject.Find("BaseCamera") != null)
        {
            basewin = (UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
            basewin.enabled = false;

        }
        if (GameObject.Find("SecCamera") != null)
        {
            secwin = (UICamera)GameObject.Find("SecCamera").GetComponent("UICamera");
            secwin.enabled = false;
        }
		// pn grows from scale 0 to its scene scale over 0.6 s, and closeTit reverses it.
		iTween.ScaleFrom(pn.gameObject,iTween.Hash("x" ,0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));

        // Types 1 to 3 set sprites only and leave the jiesuo pair untouched.
        if (thetype == 1)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedSkill");
            ico.spriteName = "Mag_Prico";
            tname.spriteName = GlobalVar.gLanguageStr("TxtMagicArrow");
            text.spriteName = GlobalVar.gLanguageStr("textMagicArrow");

        }
        else if (thetype == 2)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedSkill");
            ico.spriteName = "Mag_Frico";
            tname.spriteName = GlobalVar.gLanguageStr("TxtProtection");
            text.spriteName = GlobalVar.gLanguageStr("textProtection");

        }
        else if (thetype == 3)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedSkill");
            ico.spriteName = "Mag_FireySoulsico";
            tname.spriteName = GlobalVar.gLanguageStr("TxtFierySouls");
            text.spriteName = GlobalVar.gLanguageStr("textFireySouls");

        }
        else if (thetype == 4)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoSwMan";
            tname.spriteName = GlobalVar.gLanguageStr("TxtSwMan");
            text.spriteName = GlobalVar.gLanguageStr("textSwMan");

            // Titles and pairs agree. Army types use big class 1, with small classes 1 to 9 in
            // type order (4, 6, 7, 11, 12, 14, 15, 16, 17). Castle types 10, 18 and 19 use 2, with
            // small classes 1, 4 and 5. Item types 5, 8, 9, 13 and 20 use 3, with small classes 1
            // to 5.
            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 1;
        }
        else if (thetype == 5)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedItem");
            ico.spriteName = "icoWater";
            tname.spriteName = GlobalVar.gLanguageStr("TxtWater");
            text.spriteName = GlobalVar.gLanguageStr("textWater");

            GlobalVar.jiesuoBigClass = 3;
            GlobalVar.jiesuoSmallClass = 1;
        }
        else if (thetype == 6)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoPkMan";
            tname.spriteName = GlobalVar.gLanguageStr("TxtPkMan");
            text.spriteName = GlobalVar.gLanguageStr("textPkMan");


            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 2;
        }
        else if (thetype == 7)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoArcher";
            tname.spriteName = GlobalVar.gLanguageStr("TxtArcher");
            text.spriteName = GlobalVar.gLanguageStr("textArcher");

            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 3;
        }
        else if (thetype == 8)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedItem");
            ico.spriteName = "icoFlurry";
            tname.spriteName = GlobalVar.gLanguageStr("TxtFlurry");
            text.spriteName = GlobalVar.gLanguageStr("textFlurry");

            GlobalVar.jiesuoBigClass = 3;
            GlobalVar.jiesuoSmallClass = 2;
        }
        else if (thetype == 9)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedItem");
            ico.spriteName = "icoSouls";
            tname.spriteName = GlobalVar.gLanguageStr("TxtSouls");
            text.spriteName = GlobalVar.gLanguageStr("textSouls");

            GlobalVar.jiesuoBigClass = 3;
            GlobalVar.jiesuoSmallClass = 3;
        }


        else if (thetype == 10)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedCastle");
            ico.spriteName = "icoAtower";
            tname.spriteName = GlobalVar.gLanguageStr("TxtAtower");
            text.spriteName = GlobalVar.gLanguageStr("textAtower");

            GlobalVar.jiesuoBigClass = 2;
            GlobalVar.jiesuoSmallClass = 1;
        }
        else if (thetype == 11)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoASwMan";
            tname.spriteName = GlobalVar.gLanguageStr("TxtASwMan");
            text.spriteName = GlobalVar.gLanguageStr("textASwMan");

            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 4;
        }
        else if (thetype == 12)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoWlock";
            tname.spriteName = GlobalVar.gLanguageStr("TxtWlock");
            text.spriteName = GlobalVar.gLanguageStr("textWlock");

            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 5;
        }
        else if (thetype == 13)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedItem");
            ico.spriteName = "icoStandby";
            tname.spriteName = GlobalVar.gLanguageStr("TxtStandby");
            text.spriteName = GlobalVar.gLanguageStr("textStandby");


            GlobalVar.jiesuoBigClass = 3;
            GlobalVar.jiesuoSmallClass = 4;
        }
        else if (thetype == 14)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoCavalry";
            tname.spriteName = GlobalVar.gLanguageStr("TxtCavalry");
            text.spriteName = GlobalVar.gLanguageStr("textCavalry");

            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 6;
        }
        else if (thetype == 15)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoRguards";
            tname.spriteName = GlobalVar.gLanguageStr("TxtRguards");
            text.spriteName = GlobalVar.gLanguageStr("textRguards");

            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 7;
        }
        else if (thetype == 16)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoWitch";
            tname.spriteName = GlobalVar.gLanguageStr("TxtWitch");
            text.spriteName = GlobalVar.gLanguageStr("textWitch");


            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 8;
        }
        else if (thetype == 17)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedArmy");
            ico.spriteName = "icoRknight";
            tname.spriteName = GlobalVar.gLanguageStr("TxtRknight");
            text.spriteName = GlobalVar.gLanguageStr("textRknight");


            GlobalVar.jiesuoBigClass = 1;
            GlobalVar.jiesuoSmallClass = 9;
        }
        else if (thetype == 18)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedCastle");
            ico.spriteName = "icoWtower";
            tname.spriteName = GlobalVar.gLanguageStr("TxtWtower");
            text.spriteName = GlobalVar.gLanguageStr("textWtower");


            GlobalVar.jiesuoBigClass = 2;
            GlobalVar.jiesuoSmallClass = 4;
        }
        else if (thetype == 19)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedCastle");
            ico.spriteName = "icoProli";
            tname.spriteName = GlobalVar.gLanguageStr("TxtProli");
            text.spriteName = GlobalVar.gLanguageStr("textProli");


            GlobalVar.jiesuoBigClass = 2;
            GlobalVar.jiesuoSmallClass = 5;
        }
        else if (thetype == 20)
        {
            title.spriteName = GlobalVar.gLanguageStr("textUnlockedItem");
            ico.spriteName = "icoBoulder";
            tname.spriteName = GlobalVar.gLanguageStr("TxtBoulder");
            text.spriteName = GlobalVar.gLanguageStr("textBoulder");


            GlobalVar.jiesuoBigClass = 3;
            GlobalVar.jiesuoSmallClass = 5;
        }
        else if (thetype == 21)
        {

            // Completion layout: shows nd and tms, hides the title and the icon background, and
            // leaves ico unchanged.
            nd.gameObject.SetActive(true);
            tms.gameObject.SetActive(true);
            title.gameObject.SetActive(false);

            icobg.SetActive(false);
            
            tname.spriteName = GlobalVar.gLanguageStr("TxtGameAc");
            nd.spriteName = GlobalVar.gLanguageStr("TxtGameAcD");
            tms.spriteName = GlobalVar.gLanguageStr("TxtGameAcT");


        // This line and the next three sit inside the thetype 21 branch, so no other type hides
        // text or writes ndt, tmst or turnSense.
        text.gameObject.SetActive(false);

        // Each completed unit adds 30 points. A completed value of 2 gives 2 × 0.3 × 100, about
        // 60, so ndt reads roughly +60%. The float is concatenated as is, with no rounding.
        ndt.text = "+" + (GlobalVar.completed * 0.3f)*100 +"%";
        tmst.text = GlobalVar.completed.ToString();
        // Only thetype 21 sets turnSense, to index.
        GlobalVar.turnSense = "index";
        }


    }

	/// <summary>
	/// Both paths close the panel. With iscloseflag set, dogo starts first, so its 0.6 s wait runs
	/// alongside the 0.6 s shrink.
	/// </summary>
	void doBack(){
		if(iscloseflag==0){
			closeTit();
		}else{
            StartCoroutine(dogo());
            closeTit();
        }
	}

    IEnumerator dogo()
    {
        // Looked up before the wait. SendMessage without options logs an error if no component on
        // that object has a go method.
        msg = GameObject.Find("Main Camera");
        yield return new WaitForSeconds(0.6f);
        msg.SendMessage("go");
    }

	void closeTit(){
		// iTween calls Behitdone on this object by its string name when the 0.6 s shrink ends.
		iTween.ScaleTo(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo","onComplete","Behitdone","onCompleteTarget",this.gameObject));
	}
	/// <summary>
	/// Each camera that was found and turned off in Start is turned back on.
	/// </summary>
	void Behitdone(){
        if (secwin != null)
        {
            secwin.enabled = true;

        }
        if (basewin != null)
        {
            basewin.enabled = true;
        
		}
        // The 0.5 s delay, added to the 0.6 s shrink, keeps the object alive about 1.1 s past
        // doBack. That is longer than dogo's 0.6 s wait, so that coroutine still reaches
        // SendMessage before it dies with the object.
        Destroy(this.gameObject, .5f);
	}
	

}
