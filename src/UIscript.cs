/*
 * Drives the in-game HUD pieces: an item panel placed by screen width, a rising level-up popup,
 * the hero health bar with passive regeneration, the magic skill buttons with cooldown and
 * experience, a wave banner, a pause button, and two buttons that turn points reported by the
 * Android activity into gold. Nearly all of it works through shared static state in GlobalVar,
 * such as mode, faction, magic pool, gold and the pause flag. Repeating work is done by coroutines
 * that start a fresh copy of themselves after each wait. Android callbacks arrive as string
 * messages that are split on commas.
 */
using UnityEngine;
using System.Collections;
using System;

public class ItemAreaScript : MonoBehaviour {
	public Camera thecam;
	private void Start() {
		// Only the screen x is replaced; keeping the screen y and depth leaves the panel on the
		// same row and plane.
		Vector3 curv = thecam.WorldToScreenPoint (transform.position);
		if (!GlobalVar.forpad) {
			transform.localScale = new Vector3(1.2F,1.2F,1);
			// Puts the panel at 72% of the screen width; at 1000 pixels wide that is x = 1000 -
			// 280 = 720.
			transform.position = thecam.ScreenToWorldPoint (new Vector3 (Screen.width - (Screen.width*0.28F), curv.y, curv.z));
		} else {
			transform.position = thecam.ScreenToWorldPoint (new Vector3 (Screen.width, curv.y, curv.z));
				}
	}
}
public class LevelUpScript : MonoBehaviour {
	Vector3 orgs;
	Vector3 orgsto;
	UISprite thisuisprite;
	private void Start(){
		orgs = transform.localScale;
		// Grows x by 3 and y by 2 from the starting scale.
		orgsto = new Vector3 (orgs.x+3,orgs.y+2,orgs.z);
		thisuisprite = (UISprite)gameObject.GetComponent ("UISprite");
		StartCoroutine (cycleColor());
		// Both coroutines run at once, so the popup flashes colours while it floats up.
		StartCoroutine (riseAndDestroy());
	}
	private IEnumerator riseAndDestroy(){
		// The move is set to last 4 seconds but the object is destroyed at 3.5, so it never
		// reaches the full 20 units.
		iTween.MoveTo (gameObject, iTween.Hash ("y", transform.position.y + 20, "EaseType", "easeOutQuad", "time", 4));
		yield return new WaitForSeconds (3.5F);
		Destroy (gameObject);
	}
	private IEnumerator pulseScale(){
		iTween.ScaleTo (gameObject, orgsto, 0.08f);
		yield return new WaitForSeconds (0.08F);
		iTween.ScaleTo (gameObject, orgs, 0.08f);
		yield return new WaitForSeconds (0.08F);
		StartCoroutine (pulseScale ());
	}
	/// <summary>
	/// Steps through three colours 0.2 seconds apart, then starts itself again, so it loops until
	/// the object is destroyed.
	/// </summary>
	private IEnumerator cycleColor(){
		thisuisprite.color = new Color (1F,0.6313726F,0.01568628F,1F);
		yield return new WaitForSeconds (0.2F);
		thisuisprite.color = new Color (0.7019608F,1F,0F,1F);
		yield return new WaitForSeconds (0.2F);
		thisuisprite.color = new Color (1F,1F,1F,1F);
		yield return new WaitForSeconds (0.2F);
		StartCoroutine (cycleColor ());
	}
	private void Update() {
	}
}
public class HeroBloodScript : MonoBehaviour {
	public Camera thecam;
	public UISprite bloodBar;
	Color redcolor = Color.red;
	Color greencolor = Color.green;
	CharecterBaseScript heroBase;
	float addpersec;
	private void Start() {
		// Regeneration is 3% of the hero's maximum life each second; a maximum of 1000 gives 30.
		addpersec = GlobalVar.LeonidasLiveValue * 0.03f;
		bloodBar.color = greencolor;
		// In PvP (mode -1) the bar follows the hero of the local faction: "Leonidas" for "S",
		// "LeonidasE" otherwise.
		if (GlobalVar.NowMode != -1) {
			heroBase = (CharecterBaseScript)GameObject.Find ("Leonidas").GetComponent ("CharecterBaseScript");
		}else{
			if (GlobalVar.myZY=="S"){
			heroBase = (CharecterBaseScript)GameObject.Find ("Leonidas").GetComponent ("CharecterBaseScript");
			}else{
			heroBase = (CharecterBaseScript)GameObject.Find ("LeonidasE").GetComponent ("CharecterBaseScript");
				}
			}
		Vector3 curv = thecam.WorldToScreenPoint (transform.position);
		// Pins the bar 6 pixels left of the screen edge while keeping its screen height and depth.
		transform.position = thecam.ScreenToWorldPoint (new Vector3 (-6, curv.y, curv.z));
		if (Screen.width == 960 || Screen.width == 1136) {
			transform.localScale = new Vector3 (80,25,1);
				}
		StartCoroutine(getHeroBlood());
	}
	/// <summary>
	/// Bar width is life over maximum life times 0.5, tweened over half a second. With a maximum of
	/// 1000, 500 gives 0.25. The bar turns red below 35%: 349 is red, while 350 stays green because
	/// the test is strict.
	/// </summary>
	public void refreshBlood(float livev) {
		if (livev > 0) {
			iTween.ScaleTo (bloodBar.gameObject, new Vector3 (livev / GlobalVar.LeonidasLiveValue * 0.5f, 0.4f, 1), 0.5f);
			if (livev < GlobalVar.LeonidasLiveValue * 0.35f) {
				bloodBar.color = redcolor;
			} else {
				bloodBar.color = greencolor;
			}
		} else {
			// Zero or negative life empties the bar, and its colour is left as it was.
			iTween.ScaleTo (bloodBar.gameObject, new Vector3 (0, 0.4f, 1), 0.5f);
		}
	}
	/// <summary>
	/// Runs once a second while the game is enabled and the hero is alive. Once either test fails
	/// the coroutine ends and does not restart.
	/// </summary>
	IEnumerator getHeroBlood() {
		if(GlobalVar.isable && heroBase.LiveValue>0){
		// Caps at the maximum: 980 + 30 with a maximum of 1000 sets life to 1000, not 1010.
		if(heroBase.LiveValue+addpersec<GlobalVar.LeonidasLiveValue){
		heroBase.LiveValue += addpersec;
		}else{
		heroBase.LiveValue = GlobalVar.LeonidasLiveValue;
		}
		refreshBlood (heroBase.LiveValue);
		yield return new WaitForSeconds (1F);
		StartCoroutine (getHeroBlood ());
	}
}
}
/// <summary>
/// One skill button. initdata loads its cost, cooldown and experience target from MagicManager, and
/// checkget polls every 0.3 seconds whether the spell can be cast. A press casts it, and
/// afterattack pays the cost, starts the cooldown sweep and adds experience. refreshjingyan fills
/// the experience ring and raises the level once the target is reached.
/// </summary>
public class MbtnScript : MonoBehaviour {
	public MagicEnum thisMagic;
	public UISprite theico;
	public UIFilledSprite theze;
	public UIFilledSprite levelze;
	float needMag;
	float lengtime;
	bool isleng = false;
	public bool isable=true;
	public Color unable = new Color(0.6F,1F,0.2F,1F);
	public UIButtonColor UIButtonColorObj;
	public UIButtonScale UIButtonScaleObj;
	public CharecterBaseScript heroBase;
	public HEROScript heroScript;
	public int nowdengji = 0;
	int jingyan;
	int alljingyan;
	float orginsc = 0;
	GameObject levelUp;
	bool isht;
	
	/// <summary>
	/// In PvP on the "E" side, the hero references are replaced with the "LeonidasE" components
	/// before anything uses them.
	/// </summary>
	void Start() {
		if (GlobalVar.NowMode == -1 && GlobalVar.myZY=="E"){
			heroBase = (CharecterBaseScript)GameObject.Find("LeonidasE").GetComponent("CharecterBaseScript");
			heroScript = (HEROScript)GameObject.Find("LeonidasE").GetComponent("HEROScript");
			}
		// The prefab must be loaded before initdata, because initdata can reach refreshjingyan,
		// and that spawns it on level-up.
		levelUp = (GameObject)Resources.Load ("UI/LevelUp");
		orginsc = transform.localScale.x;
		initdata ();
		StartCoroutine(checkget());
	}
	
	/// <summary>
	/// A spell at level 0 falls through to the locked branch, where needMag and lengtime keep their
	/// earlier values.
	/// </summary>
	void initdata() {
		if (thisMagic==MagicEnum.WildAttack && GlobalVar.Mag_WildAttackLevel!=0) {
			needMag = MagicManager.WildAttack.needMag;
			nowdengji = GlobalVar.Mag_WildAttackLevel;
			lengtime = MagicManager.WildAttack.lengTime;
			alljingyan = MagicManager.WildAttack.jingyan;
			jingyan = GlobalVar.Mag_WildAttackjingyan;
			theico.spriteName = "magIcoWildAttack";
			refreshjingyan();
		} else if (thisMagic==MagicEnum.MagicArrow && GlobalVar.Mag_MagicArrowLevel!=0) {
			needMag = MagicManager.MagicArrow.needMag;
			nowdengji = GlobalVar.Mag_MagicArrowLevel;
			lengtime = MagicManager.MagicArrow.lengTime;
			alljingyan = MagicManager.MagicArrow.jingyan;
			jingyan = GlobalVar.Mag_MagicArrowjingyan;
			theico.spriteName = "magIcoMagicArrow";
			refreshjingyan();
		} else if (thisMagic==MagicEnum.FierySouls && GlobalVar.Mag_FierySoulsLevel!=0) {
			needMag = MagicManager.FierySouls.needMag;
			nowdengji = GlobalVar.Mag_FierySoulsLevel;
			lengtime = MagicManager.FierySouls.lengTime;
			alljingyan = MagicManager.FierySouls.jingyan;
			jingyan = GlobalVar.Mag_FierySoulsjingyan;
			theico.spriteName = "magIcoFierySouls";
			refreshjingyan();
		} else if (thisMagic==MagicEnum.Protection && GlobalVar.Mag_ProtectionLevel!=0) {
			needMag = MagicManager.Protection.needMag;
			nowdengji = GlobalVar.Mag_ProtectionLevel;
			lengtime = MagicManager.Protection.lengTime;
			alljingyan = MagicManager.Protection.jingyan;
			jingyan = GlobalVar.Mag_Protectionjingyan;
			theico.spriteName = "magIcoProtection";
			refreshjingyan();
		} else {
			nowdengji = 0;
			theico.spriteName = "magIcoLock";
			levelze.fillAmount=0;
		}
	}
	IEnumerator checkget() {
		checkcanget();
		yield return new WaitForSeconds(0.3f);
		// The polling stops at level 0, so a button locked at start is checked just once.
		if (nowdengji!=0) {
			StartCoroutine(checkget());
		}
	}
	
	/// <summary>
	/// The spell is castable when the magic pool covers the cost and the game is enabled. The
	/// result is true only if it is also unlocked and not cooling down.
	/// </summary>
	public bool checkcanget() {
		if (GlobalVar.myMagicValue>=needMag && GlobalVar.isable) {
			isable=true;
		} else {
			isable=false;
		}
		if (isable) {
			UIButtonColorObj.turnable(true);
		} else {
			UIButtonColorObj.turnable(false);
		}
		if (!isleng && isable && nowdengji!=0) {
			UIButtonScaleObj.enabled=true;
			// The scale component ends up disabled on every call.
			UIButtonScaleObj.enabled=false;
			return true;
		}
		return false;
	}
	void startlengque() {
		isleng = true;
		// Sweeps a value from 1 to 0 over the cooldown time. HPBar0Tween draws the overlay fill
		// each update, and vodone runs at the end.
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", lengtime, "onUpdate", "HPBar0Tween", "onComplete","vodone"));
	}
	void HPBar0Tween(float val)
	{theze.fillAmount = val;}
	void vodone() {
		isleng = false;
		// If the pool already covers the cost when the cooldown ends, the button pulses 0.05
		// larger for 0.1 seconds, and ScaleTodone brings it back.
		if (GlobalVar.myMagicValue>=needMag) {
			iTween.ScaleTo(gameObject, iTween.Hash("x", orginsc+0.05F, "y", orginsc+0.05F, "time", 0.1f, "EaseType", "linear", "onComplete","ScaleTodone"));
		}
	}
	void ScaleTodone() {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", orginsc, "y", orginsc, "time", 0.1f, "EaseType", "linear"));
	}
	IEnumerator huifu() {
		yield return new WaitForSeconds(1);
		GlobalVar.isdoWildAttack = false;
	}
	/// <summary>
	/// isht blocks a second cast while this coroutine is still waiting. Casting also needs
	/// checkcanget to pass on the press-down event and the game must not be paused.
	/// </summary>
	IEnumerator OnPress(bool isDown) {
		if (checkcanget() && isDown && !GlobalVar.iszhanting && !isht) {
			isht = true;
			if (GlobalVar.NowMode != -1) {
				heroBase.transform.localScale= new Vector3(1, 1, 1);
			}else{
				if(GlobalVar.myZY=="S"){
			heroBase.transform.localScale= new Vector3(1, 1, 1);
			}else{
			// The "E" hero in PvP faces the other way, so its x scale is mirrored.
			heroBase.transform.localScale= new Vector3(-1, 1, 1);
				}
			}
			// Unlike the other branch, this one neither deducts magic nor starts the cooldown
			// itself. It sets isdoWildAttack, which huifu clears after 1 second.
			if (thisMagic==MagicEnum.WildAttack) {
				if(GlobalVar.NowMode == -1){
				PvP.sendMwildAttack();
				}
				GlobalVar.isdoWildAttack = true;
				StartCoroutine(huifu());
				heroBase.h=20;
				GlobalVar.ishitBtn=true;
				yield return new WaitForSeconds(0.8F);
				GlobalVar.ishitBtn=false;
			} else {
				if(GlobalVar.NowMode == -1){
				PvP.sendMMag(thisMagic);
				}
				// The hero state goes to 0, then to 21 after 0.2 seconds, and only then is the
				// spell effect started on the hero.
				heroBase.h=0;
				yield return new WaitForSeconds(0.2f);
				heroBase.h=21;
				StartCoroutine(heroScript.doHeroMagic(thisMagic));
				GlobalVar.ishitBtn=true;
				yield return new WaitForSeconds(0.1F);
				GlobalVar.ishitBtn=false;
				StartCoroutine(afterattack());
			}
			isht = false;
		}
	}
	/// <summary>
	/// Experience is added only below level 10. It is written to GlobalVar first and then copied
	/// into the local field, so both stay equal.
	/// </summary>
	public IEnumerator afterattack() {
				GlobalVar.myMagicValue -= needMag;
				startlengque();
				if (nowdengji < 10) {
					if (thisMagic == MagicEnum.WildAttack) {
						GlobalVar.Mag_WildAttackjingyan++;
						jingyan= GlobalVar.Mag_WildAttackjingyan;
					} else if (thisMagic == MagicEnum.MagicArrow) {
						GlobalVar.Mag_MagicArrowjingyan++;
						jingyan= GlobalVar.Mag_MagicArrowjingyan;
					} else if (thisMagic == MagicEnum.FierySouls) {
						GlobalVar.Mag_FierySoulsjingyan++;
						jingyan= GlobalVar.Mag_FierySoulsjingyan;
					} else if (thisMagic == MagicEnum.Protection) {
						GlobalVar.Mag_Protectionjingyan++;
						jingyan= GlobalVar.Mag_Protectionjingyan;
					}
					refreshjingyan();
				}
		GlobalVar.ishitBtn = true;
		yield return new WaitForSeconds(0.8F);
		GlobalVar.ishitBtn = false;
		GlobalVar.isdoWildAttack = false;
		}
	void refreshjingyan() {
		// Ring fill is experience over the target; 3 of 10 gives 0.3.
		if (jingyan < alljingyan) {
			levelze.fillAmount = (float)jingyan/(float)alljingyan;
		} else {
			if (thisMagic == MagicEnum.WildAttack) {
				GlobalVar.Mag_WildAttackjingyan=0;
				GlobalVar.Mag_WildAttackLevel++;
			} else if (thisMagic == MagicEnum.MagicArrow) {
				GlobalVar.Mag_MagicArrowjingyan=0;
				GlobalVar.Mag_MagicArrowLevel++;
			} else if (thisMagic == MagicEnum.FierySouls) {
				GlobalVar.Mag_FierySoulsjingyan=0;
				GlobalVar.Mag_FierySoulsLevel++;
			} else if (thisMagic == MagicEnum.Protection) {
				GlobalVar.Mag_Protectionjingyan=0;
				GlobalVar.Mag_ProtectionLevel++;
			}
				// The popup appears 2 units right of and 6 below the button, under the same
				// parent.
				GameObject effect =(GameObject) Instantiate (levelUp, new Vector3 (transform.position.x+2, transform.position.y - 6, transform.position.z),Quaternion.identity);
				effect.transform.parent = transform.parent;
				jingyan=0;
			MagicManager.setMagValue();
				// Reloads the new level's values from GlobalVar and MagicManager. It can call
				// refreshjingyan again, which is harmless while experience is 0.
				initdata ();
		}
	}
}
public class NowWaveTxt : MonoBehaviour {
	public UILabel text;
	private IEnumerator Start(){
		// The object is destroyed 9 seconds after it appears, whatever the tweens are doing.
		Destroy (gameObject,9);
		// Modes 1, 2, 3 and -1 show a fixed title, and any other mode shows the current wave
		// number.
		if (GlobalVar.NowMode == 1) {
			text.text ="Endless mode";
		} else if (GlobalVar.NowMode == 2) {
			text.text = "Adv Endless mode";
		} else if (GlobalVar.NowMode == 3) {
			text.text = "Hell Endless mode"; 
		} else if (GlobalVar.NowMode == -1) {
			text.text = "Player VS Player";
		} else {
				
				text.text = "Wave " + GlobalVar.nowWave.ToString ();
		}
		// After 5 seconds the banner slides to x = 0 over 2 seconds, and 3 seconds later it slides
		// to x = 287.2116.
		yield return new WaitForSeconds (5);
		iTween.MoveTo (gameObject,iTween.Hash ("x",0f,"time",2));
		yield return new WaitForSeconds (3);
		iTween.MoveTo (gameObject,iTween.Hash ("x",287.2116f,"time",2));
	}
}
public class PauseBtnScript : MonoBehaviour {
	public GameObject zhanting;
	bool canhit;
	IEnumerator Start() {
		// The button is hidden in PvP. Its presses are ignored for the first 2 seconds.
		if(GlobalVar.NowMode == -1){
			gameObject.SetActive(false);
				}
		yield return new WaitForSeconds (2F);
		canhit = true;
	}
	IEnumerator OnPress(bool isDown) {
		// Time.timeScale != 0 and the iszhanting flag keep a second press from opening another
		// pause screen.
		if (GlobalVar.isable && isDown && Time.timeScale != 0 && canhit && !GlobalVar.iszhanting) {
			GlobalVar.iszhanting = true;
			Instantiate (zhanting);
			yield return new WaitForSeconds (1F);
			// Time is frozen only if the flag is still set after 1 second, so clearing it within
			// that second cancels the freeze.
			if (GlobalVar.iszhanting) {
				Time.timeScale = 0;
			}
		}
	}
}
public class FreeBtnScript : MonoBehaviour {
	public UISlicedSprite bg;
	public AudioClip seok;
	bool isrun;
	public string MyEnterString;
	public Rect MyEnterTextRect = new Rect(100, 100, 100, 25);
	private int AdType = 2;
	string Score = string.Empty;
	string reduce = string.Empty;
	public GUIText ddd;
	Vector2 scrollViewVector = Vector2.zero;
	int getgold;
	/// <summary>
	/// When the GlobalVar islimei flag is off, the object is deactivated here, and Start runs only
	/// if the object stays active. Otherwise the activity is given the string "FreeBtnlimei" and
	/// asked for the point balance.
	/// </summary>
	private void Awake(){
		if (GlobalVar.islimei) {
			isrun=true;
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"); 
			jo.Call ("setCamera", "FreeBtnlimei");		
			jo.Call ("getScore");
		} else {
			gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// The first comma-separated field is the balance. It goes through int.Parse, which throws on
	/// text that is not a number. A positive balance is kept in getgold and sent back to the
	/// activity to be deducted.
	/// </summary>
	void queryscore(string adInfo) { 
		Score = adInfo; 
		string[] splitStr = adInfo.Split(new Char[] { ',' }); 
		string actualPoint = splitStr[0]; 
		Debug.Log("Current Score: " + actualPoint);
		if (actualPoint != "0") {
			getgold = int.Parse (actualPoint);
			if (getgold > 0) {
				AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"); 
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"); 
				jo.Call ("setCamera", "FreeBtnlimei"); 
				jo.Call ("ImmobViewReduceScore", getgold.ToString ());
			}
		}
	}
	void reducescore(string str) { 
		reduce = str;
	}
	/// <summary>
	/// Closing the ad screen asks for the balance again, so points earned there are picked up.
	/// </summary>
	void ImmobOnDismissScreen() { 
		if (GlobalVar.islimei && isrun) {
			AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("setCamera", "FreeBtnlimei");		
			jo.Call ("getScore");
		}
	}
	private void Start() {
		bg.spriteName = GlobalVar.gLanguageStr ("FreeCoinsA");
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"); 
		jo.Call ("setCamera", "FreeBtnlimei");		
		jo.Call ("getScore"); 
	}
	/// <summary>
	/// Opens the ad wall and at once asks for the balance again.
	/// </summary>
	private void OnClick(){
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"); 
		jo.Call ("setCamera", "FreeBtnlimei"); 
		jo.Call ("addAdWallView",false);
		jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"); 
		jo = jc.GetStatic<AndroidJavaObject> ("currentActivity"); 
		jo.Call ("setCamera", "FreeBtnlimei"); 
		jo.Call ("getScore"); 
	}
	public void ImmobOnPresentScreen(string ddd) {
		Debug.Log ("dddd" + ddd);
	}
	public void ImmobViewDidFailReceiveError(string adInfo) {
		Debug.Log (adInfo);
	}
	public void ImmobViewQueryScore(string adInfo) {
	}
	/// <summary>
	/// Relies on getgold from the earlier queryscore. A first field of "1" credits it: a balance of
	/// "50,..." followed by "1,..." adds 50 gold, saves, and resets getgold to 0. Any other value,
	/// including text that is not a number, keeps getgold unchanged.
	/// </summary>
	public void ImmobViewReduceScore(string adInfo) {
		Debug.Log ( adInfo);
		string[] splitStr = adInfo.Split(new Char[] { ',' }); 
		string success2 = splitStr[0]; 
		int thesc = 0;
		int.TryParse (success2, out thesc);
		if (thesc == 1) {
                    GlobalVar.myGold+=getgold;
                    GameManager.saveslot();
                    Debug.Log ("Reduce Score Success"+getgold);
			getgold =0;
			NGUITools.PlaySound (seok);
        } else {
			Debug.Log ("Reduce Score Fail");
		}
	}
	
	private void onAdReceived()
	{
		ddd.text = "hh";
	}
	
	private void  onDismissScreen()
	{
	
	}

	private void onFailedToReceiveAd(string str)
	{
		ddd.text = str;
	}

	private void onLeaveApplication()
	{

	}

	private void onPresentScreen()
	{

	}
}
public class FreenBtnYoumi : MonoBehaviour {
	AndroidJavaClass jc;
	AndroidJavaObject jo;
	public UISlicedSprite bg;
	public AudioClip seok;
	bool isrun;
	void Start() {
		bg.spriteName = GlobalVar.gLanguageStr ("FreeCoinsA");
		// Shown only when the islimei flag is on and the language is Chinese; otherwise the object
		// is deactivated.
		if (GlobalVar.islimei && GlobalVar.language==Language.Chinese) {
			isrun=true;
			jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
			jo.Call ("getpoint");
		} else {
			gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Asks for the point balance again whenever Unity sends a pause event.
	/// </summary>
	void OnApplicationPause(){
		jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("getpoint");
	}
	void OnClick(){
		jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("open1");
	}
	/// <summary>
	/// Adds the reported amount straight to gold and saves. int.Parse throws on text that is not a
	/// number, and then nothing is added.
	/// </summary>
	void getscore(string sc) {
		int thesc = int.Parse (sc);
		GlobalVar.myGold += thesc;
		GameManager.saveslot ();
		NGUITools.PlaySound (seok);
	}
}
