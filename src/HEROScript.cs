/*
 * Steers the player's hero from touch or mouse input, mirrors that steering to the PvP peer, and
 * plays the hero's spells. Each LateUpdate, catchinput compares the pointer's x with the hero's
 * screen x to set heroBase.h to 1, -1 or 0 and flip localScale; a release stops the hero, calls
 * trycatchemeny and, in PvP, sends a STOP message with the hero's x. doHeroMagic plays the local
 * hero's spells and doOtherHeroMagic replays the opponent's, spawning effects to the right for an
 * S caster and to the left for E. Their Protection branches share shieldEff, shieldSprite and
 * protectionCast, so overlapping casts from either path end up with a single shield.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class HEROScript : MonoBehaviour {
	
	// Use this for initialization
    public CharecterBaseScript heroBase;
    public Camera thecamera;
    /// <summary>
    /// Bounds of the input band, set in Start to 80% and 20% of screen height; presses outside it
    /// do not steer.
    /// </summary>
    private float shutop;
    private float shufoot;
    private GameObject MagicArrowBall;
    private GameObject FierySoulEff;
    public GameObject ProtectionEff;
    public MbtnScript mag1tep;
    public MbtnScript mag1tep960;
    private Transform mytrans;
    private bool canpot = true;
    /// <summary>
    /// Marks the instance that, in PvP, drives the E-side hero.
    /// </summary>
    public bool isE = false;
    /// <summary>
    /// In PvP only the instance matching the local faction reads input; LateUpdate checks this.
    /// </summary>
    private bool iscontrol = false;
    public GameObject pvpjiantou;
    Vector3 playerScreen;
    Touch playertouch;
    GameObject shieldEff;
    tk2dAnimatedSprite shieldSprite;
    /// <summary>
    /// Counts Protection casts so that only the newest cast clears the shield.
    /// </summary>
    int protectionCast;
    void Start()
    {
        // On a 640 px tall screen the band runs from 128 to 512 px.
        shutop = (Screen.height * 0.8f);
        shufoot = (Screen.height * 0.2f);
        MagicArrowBall = (GameObject)Resources.Load("magic/RainbowBallBase");
        FierySoulEff = (GameObject)Resources.Load("magic/FierySouls");
        canpot = true;
        mytrans = transform;
        // In PvP the marker starts hidden and is shown only on the instance the local player
        // controls.
        if (GlobalVar.NowMode == -1)
        {
            pvpjiantou.SetActive(false);
            if (GlobalVar.myZY == "E" && isE)
            {
                // The E-side instance retargets heroBase and mytrans to the object named
                // LeonidasE, so its input moves that hero rather than this object.
                heroBase = (CharecterBaseScript)(GameObject.Find("LeonidasE").GetComponent("CharecterBaseScript"));
                mytrans = heroBase.gameObject.transform;
            }
            if (GlobalVar.myZY == "E" && isE)
            {
                iscontrol = true;
                pvpjiantou.SetActive(true);
            }
            if (GlobalVar.myZY == "S" && !isE)
            {
                iscontrol = true;
                pvpjiantou.SetActive(true);
            }
            if (GlobalVar.myZY == heroBase.myZY)
            {

            }
        }
    }
    /// <summary>
    /// While isable stays true, this waits 2 s and starts itself again; once it is false, it waits
    /// 1 s and clears canpot.
    /// </summary>
    IEnumerator check()
    {
        if (GlobalVar.isable)
        {
            yield return new WaitForSeconds(2f);
            StartCoroutine(check());
        }
        else
        {
            yield return new WaitForSeconds(1f);
            canpot = false;
        }
    }
	// Update is called once per frame
	void LateUpdate () 
    {
        // Outside PvP every instance reads input; in PvP only the one with iscontrol does.
        if (GlobalVar.NowMode == -1)
        {
            if (iscontrol)
            {
                catchinput();
            }
        }
        else
        {
            catchinput();
        }
	}
    /// <summary>
    /// flag 3 means stop and sends the steered hero's x position so the peer can place the hero;
    /// other flags send direction.
    /// </summary>
    void sendmystatud(int flag)
    {
        // Nothing goes out outside PvP. The x is formatted with the invariant culture so the peer
        // always gets a decimal point, e.g. 2.5 is sent as "STOP#2.5".
        if(GlobalVar.NowMode == -1){
            if (flag != 3)
            {
                PvP.sendMHero("GO#" + flag);
            }
            else
            {
                PvP.sendMHero("STOP#" + mytrans.position.x.ToString(CultureInfo.InvariantCulture));

            }
        }
    }
    /// <summary>
    /// Input is ignored while the game is inactive or a wild attack runs. Touch is checked first,
    /// and the mouse branches run only when there are no touches. A press or drag inside the band
    /// and not on a button steers the hero: more than 40 px right of its screen x gives h 1 facing
    /// right, more than 50 px left gives h -1 facing left, and the gap between gives h 0. With the
    /// hero at screen x 300, 341 moves right, 249 moves left and 260 stops.
    /// </summary>
    void catchinput()
    {
        if (GlobalVar.isable && !GlobalVar.isdoWildAttack)
        {
            if (Input.touchCount > 0)
            {
                playertouch = Input.GetTouch(0);
                if (playertouch.phase == TouchPhase.Began || playertouch.phase == TouchPhase.Stationary || playertouch.phase == TouchPhase.Moved)
                {

                    playerScreen = thecamera.WorldToScreenPoint(mytrans.position); 
                    if (Input.mousePosition.y > shufoot)
                    {
                        if (Input.mousePosition.y < shutop)
                        {
                            if (!GlobalVar.ishitBtn)
                            {
                                if (Input.mousePosition.x > (playerScreen.x + 40f))
                                {
                                    mytrans.localScale = new Vector3(1f, 1f, 1f);
                                    heroBase.h = 1;
                                    sendmystatud(1);
                                }
                                else if (Input.mousePosition.x < (playerScreen.x - 50f))
                                {
                                    mytrans.localScale = new Vector3(-1f, 1f, 1f);
                                    heroBase.h = -1;
                                    sendmystatud(-1);
                                }
                                else
                                {
                                    heroBase.h = 0;
                                    sendmystatud(0);
                                }
                            }
                        }
                    }
                }
                else if (playertouch.phase == TouchPhase.Ended)
                {
                    if (!GlobalVar.ishitBtn)
                    {
                        if (GlobalVar.NowMode == -1)
                        {
                            if (GlobalVar.myZY == "S")
                            {
                                mytrans.localScale = new Vector3(1f, 1f, 1f);
                            }
                            else
                            {
                                mytrans.localScale = new Vector3(-1f, 1f, 1f);
                            }
                        }
                        else
                        {
                            mytrans.localScale = new Vector3(1f, 1f, 1f);
                        }
                        heroBase.h = 0;
                        heroBase.trycatchemeny();
                        sendmystatud(3);
                    }
                }
            }
            else if (Input.GetMouseButtonDown(0))
            {
                playerScreen = thecamera.WorldToScreenPoint(mytrans.position); 
                if (Input.mousePosition.y > shufoot)
                {
                    if (Input.mousePosition.y < shutop)
                    {
                        if (!GlobalVar.ishitBtn)
                        {
                            if (Input.mousePosition.x > (playerScreen.x + 40f))
                            {
                                mytrans.localScale = new Vector3(1f, 1f, 1f);
                                heroBase.h = 1;
                                sendmystatud(1);
                            }
                            else if (Input.mousePosition.x < (playerScreen.x - 50f))
                            {
                                mytrans.localScale = new Vector3(-1f, 1f, 1f);
                                heroBase.h = -1;
                                sendmystatud(-1);
                            }
                            else
                            {
                                heroBase.h = 0;
                                sendmystatud(0);
                            }
                        }
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (Input.mousePosition.y > shufoot)
                {
                    if (Input.mousePosition.y < shutop)
                    {
                        if (!GlobalVar.ishitBtn)
                        {
                            if (GlobalVar.NowMode == -1)
                            {
                                if (GlobalVar.myZY == "S")
                                {
                                    mytrans.localScale = new Vector3(1f, 1f, 1f);
                                }
                                else
                                {
                                    mytrans.localScale = new Vector3(-1f, 1f, 1f);
                                }
                            }
                            else
                            {
                                mytrans.localScale = new Vector3(1f, 1f, 1f);
                            }
                            heroBase.h = 0;
                            heroBase.trycatchemeny();
                            sendmystatud(3);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Replays a spell cast by the PvP opponent, named by flg. It sets PvP.HeroOther.h to 0, then
    /// to 21 after 0.2 s. MagicArrow and FierySouls spawn after a further 0.5 s at positions from
    /// this component's own transform, offset right and tagged isS for an S caster, or offset left
    /// for E.
    /// </summary>
    public IEnumerator doOtherHeroMagic(string flg)
    {
        PvP.HeroOther.h = 0;
        
        yield return new WaitForSeconds(0.2f);
        PvP.HeroOther.h = 21;
        
            if (flg == "MagicArrow")
            {
                yield return new WaitForSeconds(0.5f);
                if (PvP.HeroOther.myZY == "S")
                {
                    GameObject dd = (GameObject)Instantiate(MagicArrowBall, new Vector3(transform.position.x + 0.2f, transform.position.y + 2, transform.position.z), Quaternion.identity);
                    RainbowBallBase tepdd = (RainbowBallBase)dd.GetComponent("RainbowBallBase");
                    tepdd.isS = true;
                }
                else
                {
                    GameObject dd = (GameObject)Instantiate(MagicArrowBall, new Vector3(transform.position.x - 0.2f, transform.position.y + 2, transform.position.z), Quaternion.identity);
                    RainbowBallBase tepdd = (RainbowBallBase)dd.GetComponent("RainbowBallBase");
                    tepdd.isS = false;
                }
            }
            else if (flg == "FierySouls")
            {
                yield return new WaitForSeconds(0.5f);
                if (PvP.HeroOther.myZY == "S")
                {
                    GameObject dd = (GameObject)Instantiate(FierySoulEff, new Vector3(transform.position.x + 3, 5, 20), Quaternion.identity);
                    FierySoulScript tepdd = (FierySoulScript)dd.GetComponent("FierySoulScript");
                    tepdd.isS = true;
                }
                else
                {
                    GameObject dd = (GameObject)Instantiate(FierySoulEff, new Vector3(transform.position.x - 11, 5, 20), Quaternion.identity);
                    FierySoulScript tepdd = (FierySoulScript)dd.GetComponent("FierySoulScript");
                    tepdd.isS = false;
                }
            }
            else if (flg == "Protection")
            {
                // Only one shield object is kept; a new cast destroys the current one first.
                if (shieldEff != null)
                {
                    Destroy(shieldEff);
                }
                yield return new WaitForSeconds(0.1f);
                shieldEff = (GameObject)Instantiate(ProtectionEff, new Vector3(transform.position.x - 0.01824713f, transform.position.y + 2.355404f, transform.position.z), Quaternion.identity);
                shieldSprite = (tk2dAnimatedSprite)shieldEff.GetComponent("tk2dAnimatedSprite");
                // The shield starts transparent; the ValueTo raises alpha to 1 over 0.5 s through
                // HPBar0Tween while ScaleFrom shrinks it from 8x.
                shieldSprite.color = new Color(255, 255, 255, 0);
                iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5, "onUpdate", "HPBar0Tween"));
                iTween.ScaleFrom(shieldEff, new Vector3(8, 8, 1), 0.4f);
                // Parenting makes the shield follow the hero.
                shieldEff.transform.parent = transform;
                // DefenseValue stays at 9999 until the newest cast's wait ends.
                heroBase.DefenseValue = 9999;
                // A later cast takes over the shield and its end.
                int cast = ++protectionCast;
                // If cast A sets the counter to 1 and cast B sets it to 2 during A's wait, A wakes
                // with 1 != 2 and exits, leaving the shield and defense for B's wakeup to clear.
                yield return new WaitForSeconds(PvP.OProtection);
                if (cast != protectionCast)
                    yield break;
                // Defense returns to 0, the shield shrinks and fades over 0.2 s, and vodone1
                // destroys it when the fade completes.
                heroBase.DefenseValue = 0;

                iTween.ScaleTo(shieldEff, new Vector3(6, 6, 1), 0.12f);
                iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.2, "onUpdate", "HPBar0Tween", "onComplete", "vodone1"));
            }
    }
    public IEnumerator doHeroMagic(MagicEnum mag)
    { 
        // The wild attack sets h to 20 and stops the hero's enemy-catching routine.
        if (mag == MagicEnum.WildAttack)
        {
            heroBase.h = 20;
            heroBase.StopCoroutine("catchemeny");
        }
        else if (mag == MagicEnum.MagicArrow)
        {
            yield return new WaitForSeconds(0.5f);
            // Outside PvP the effects spawn to the right without setting isS; in PvP heroBase.myZY
            // picks the side, as in doOtherHeroMagic.
            if (GlobalVar.NowMode != -1)
            {
                Instantiate(MagicArrowBall, new Vector3(transform.position.x + 0.2f, transform.position.y + 2, transform.position.z), Quaternion.identity);

            }
            else
            {
                if (heroBase.myZY == "S")
                {
                    GameObject dd = (GameObject)Instantiate(MagicArrowBall, new Vector3(transform.position.x + 0.2f, transform.position.y + 2, transform.position.z), Quaternion.identity);
                    RainbowBallBase tepdd = (RainbowBallBase)dd.GetComponent("RainbowBallBase");
                    tepdd.isS = true;
                }
                else
                {
                    GameObject dd = (GameObject)Instantiate(MagicArrowBall, new Vector3(transform.position.x - 0.2f, transform.position.y + 2, transform.position.z), Quaternion.identity);
                    RainbowBallBase tepdd = (RainbowBallBase)dd.GetComponent("RainbowBallBase");
                    tepdd.isS = false;
                }
            }
        }
        else if (mag == MagicEnum.FierySouls)
        {
            yield return new WaitForSeconds(0.5f);
            if (GlobalVar.NowMode != -1)
            {
                Instantiate(FierySoulEff, new Vector3(transform.position.x + 3, 5, 20), Quaternion.identity);
            }
            else
            {
                if (heroBase.myZY == "S")
                {
                    GameObject dd = (GameObject)Instantiate(FierySoulEff, new Vector3(transform.position.x + 3, 5, 20), Quaternion.identity);
                    FierySoulScript tepdd = (FierySoulScript)dd.GetComponent("FierySoulScript");
                    tepdd.isS = true;
                }
                else
                {
                    GameObject dd = (GameObject)Instantiate(FierySoulEff, new Vector3(transform.position.x - 11, 5, 20), Quaternion.identity);
                    FierySoulScript tepdd = (FierySoulScript)dd.GetComponent("FierySoulScript");
                    tepdd.isS = false;
                }
            }
        }
        else if (mag == MagicEnum.Protection)
        {
            if (shieldEff != null)
            {
                Destroy(shieldEff);
            }
            yield return new WaitForSeconds(0.1f);
            shieldEff = (GameObject)Instantiate(ProtectionEff, new Vector3(transform.position.x - 0.01824713f, transform.position.y + 2.355404f, transform.position.z), Quaternion.identity);
            shieldSprite = (tk2dAnimatedSprite)shieldEff.GetComponent("tk2dAnimatedSprite");
            shieldSprite.color = new Color(255, 255, 255, 0);
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5, "onUpdate", "HPBar0Tween"));
            iTween.ScaleFrom(shieldEff, new Vector3(8, 8, 1), 0.4f);
            shieldEff.transform.parent = transform;
            heroBase.DefenseValue = 9999;
            // The protection attackValue is used as the shield duration in seconds. A later cast
            // takes over the shield and its end.
            int cast = ++protectionCast;
            yield return new WaitForSeconds((float)MagicManager.Protection.attackValue);
            if (cast != protectionCast)
                yield break;
            heroBase.DefenseValue = 0;

            iTween.ScaleTo(shieldEff, new Vector3(6, 6, 1), 0.12f);
            iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.2, "onUpdate", "HPBar0Tween", "onComplete", "vodone1"));
        }
    }
    /// <summary>
    /// iTween onUpdate callback; it sets only the shield's alpha to the tweened value.
    /// </summary>
    void HPBar0Tween(float val)
    {
        shieldSprite.color = new Color(255, 255, 255, val);
    }
    /// <summary>
    /// iTween onComplete callback for the fade-out; it removes the shield object.
    /// </summary>
    void vodone1()
    {
        Destroy(shieldEff);
    }
    /// <summary>
    /// forpad picks which button's afterattack runs. The coroutine is started on this component, so
    /// it stops if this object is disabled or destroyed.
    /// </summary>
    public void domag1()
    {
        if (!GlobalVar.forpad)
        {
            StartCoroutine( mag1tep960.afterattack());
        }
        else
        {
            StartCoroutine(mag1tep.afterattack());
        }
    }
}
