/*
 * A deploy button for one unit type: Start reads that type's cost, population use and cooldown,
 * shows them on labels, and starts a poll that re-runs checkcanget every 0.3 seconds to tint the
 * button by whether the player can afford the unit. A press that passes checkcanget spends
 * GlobalVar.myYinbi, adds to GlobalVar.myRenkou, spawns the unit through Add_knight, and starts a
 * cooldown; while it runs, isleng blocks further spawns and the overlay sprite shrinks. In
 * GlobalVar.NowMode -1 each spawn also gets a number from PvP.PvPNoNow, is stored in
 * PvP.ChatManage under it, and is reported with PvP.sendMArm.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class AnScript : MonoBehaviour {
	
	/// <summary>
	/// Selects which branch Start and Add_knight take; a value that none of their branches names
	/// leaves cost, population and cooldown at zero and spawns nothing.
	/// </summary>
	public CharecterEnum thischarer;
	
	public UISprite theico;
	/// <summary>
	/// Cooldown overlay; OnPress sets its scale to ze100 and startlengque shrinks its y scale to 0
	/// over lengtime.
	/// </summary>
	public UISprite theze;
	
	/// <summary>
	/// Cost deducted from GlobalVar.myYinbi per spawn and the minimum balance checkcanget requires;
	/// Start copies it from ArmyManager.
	/// </summary>
	private int useYinbi;
	/// <summary>
	/// Cooldown length in seconds; the overlay tween and the wait in startlengque both use it, so
	/// the overlay reaches zero when isleng clears.
	/// </summary>
	private float lengtime;
	/// <summary>
	/// Population this unit adds to GlobalVar.myRenkou; checkcanget allows a spawn only if the
	/// total stays at or below GlobalVar.AllowRenkou, and the spawned unit's own Renkou gets the
	/// same value.
	/// </summary>
	private int Renkou;
	
	/// <summary>
	/// True while a cooldown runs; it makes checkcanget return false even when the player can
	/// afford the unit.
	/// </summary>
	private bool isleng=false;
	
	public Color unable = new Color(0.6f,1.0f,0.2f,1.0f);
	
	public UIButtonColor UIButtonColorObj;
	public UIButtonScale UIButtonScaleObj;
	
	/// <summary>
	/// Result of the latest affordability test in checkcanget; it ignores the cooldown, which only
	/// checkcanget's return value accounts for.
	/// </summary>
	public bool isable=true;
	
	public UILabel ndYD;
	public UILabel ndRK;
	
	/// <summary>
	/// Its refreshValue is called after each spawn so the changed shared totals are shown again.
	/// </summary>
	public YDandRKScript yds;
	
	//军队
	public GameObject Pikeman;
	public GameObject Swordsman;
	public GameObject Acher;
	public GameObject Cavalry;
	public GameObject Armored_Swordsman;
	public GameObject Warlock;
	public GameObject Witch;
	public GameObject Royal_Guards;
	public GameObject Royal_Knight;
	
	//声音
	public AudioClip SwordsmanOut;
	public AudioClip PikemanOut;
	public AudioClip ArcherOut;
	public AudioClip Armored_SwordsmanOut;
	public AudioClip WarlockOut;
	public AudioClip CavalryOut;
	public AudioClip Royal_GuardsOut;
	public AudioClip WitchOut;
	public AudioClip Royal_KnightHOut;
	public AudioClip Royal_KnightROut;
	
	
	private Vector3 ze0;
	/// <summary>
	/// Only y differs from ze0, so setting theze to ze100 restores the overlay to full height (110)
	/// before the tween in startlengque takes y to 0.
	/// </summary>
	private Vector3 ze100;
	
	//部署兵马
	private CharecterBaseScript targt;
	
	// Use this for initialization
	void Start () {
		
		ze0 = new Vector3(112,0,1);
		ze100 = new Vector3(112,110,1);
		
		// Each branch copies this unit's cost and population from ArmyManager, sets a fixed
		// cooldown (1 s for Swordsman, 1.5 s to 5 s for the others) and picks the icon sprite.
		if(thischarer == CharecterEnum.Swordsman){
			
			useYinbi = ArmyManager.Swordsman.useYD;
			lengtime = 1;
			Renkou = ArmyManager.Swordsman.useYK;
			theico.spriteName = "IcoSwordsman";

		}else if(thischarer == CharecterEnum.Archer){
			
			useYinbi = ArmyManager.Archer.useYD;
			lengtime = 1.5f;
			Renkou = ArmyManager.Archer.useYK;
			theico.spriteName = "IcoArcher";
			
		}else if(thischarer == CharecterEnum.Pikeman){
			
			useYinbi = ArmyManager.Pikeman.useYD;
			lengtime = 1.5f;
			Renkou = ArmyManager.Pikeman.useYK;
			theico.spriteName = "IcoPikeman";
			
		}else if(thischarer == CharecterEnum.Armored_Swordsman){
			
			useYinbi = ArmyManager.Armored_Swordsman.useYD;
			lengtime = 1.5f;
			Renkou = ArmyManager.Armored_Swordsman.useYK;
			theico.spriteName = "IcoArmored_Swordsman";
			
		}else if(thischarer == CharecterEnum.Warlock){
			
			useYinbi = ArmyManager.Warlock.useYD;
			lengtime = 2;
			Renkou = ArmyManager.Warlock.useYK;
			theico.spriteName = "IcoWarlock";
			
		}else if(thischarer == CharecterEnum.Cavalry){
			
			useYinbi = ArmyManager.Cavalry.useYD;
			lengtime = 1.5f;
			Renkou = ArmyManager.Cavalry.useYK;
			theico.spriteName = "IcoCavalry";
			
		}else if(thischarer == CharecterEnum.Witch){
			
			useYinbi = ArmyManager.Witch.useYD;
			lengtime = 5;
			Renkou = ArmyManager.Witch.useYK;
			theico.spriteName = "IcoWitch";
			
		}else if(thischarer == CharecterEnum.Royal_Guards){
			
			useYinbi = ArmyManager.Royal_Guards.useYD;
			lengtime = 5;
			Renkou = ArmyManager.Royal_Guards.useYK;
			theico.spriteName = "IcoRoyal_Guards";
			
		}else if(thischarer == CharecterEnum.Royal_Knight){
			
			useYinbi = ArmyManager.Royal_Knight.useYD;
			lengtime = 5;
			Renkou = ArmyManager.Royal_Knight.useYK;
			theico.spriteName = "IcoRoyal_Knight";
		}
		
		// These labels are set once here from the values read above; nothing in this script
		// updates them later.
		ndYD.text = (useYinbi).ToString();
		ndRK.text = (Renkou).ToString();
		
		// Starts the polling loop that keeps the button tint in step with GlobalVar values changed
		// elsewhere.
		StartCoroutine(checkget());
	}
	
	//检查可用否
	IEnumerator checkget(){
		
		// Checks once, waits 0.3 s, then starts a new copy of itself and ends, so the check
		// repeats every 0.3 s for as long as the chain runs.
		checkcanget();
		yield return new WaitForSeconds(0.3f);
		
		StartCoroutine(checkget());
	}
	
	//检查可用否
	public bool checkcanget(){
		
		// All three conditions must hold: the global GlobalVar.isable switch, enough
		// GlobalVar.myYinbi for the cost, and room under GlobalVar.AllowRenkou. Example: with
		// myRenkou 18, Renkou 3 and AllowRenkou 20, the total 21 exceeds 20 and isable becomes
		// false.
		if(GlobalVar.isable && GlobalVar.myYinbi>=useYinbi && (GlobalVar.myRenkou+Renkou) <= GlobalVar.AllowRenkou){
			isable = true;
		}else{
			isable = false;
		}
		
		if(isable){
			// The tint follows affordability alone, so a button that is cooling down can still
			// look enabled.
			UIButtonColorObj.turnable(true);
		}else{
			UIButtonColorObj.turnable(false);
		}
		
		// Returns true only when the unit is affordable and no cooldown runs; OnPress uses this as
		// its spawn gate.
		if(!isleng && isable){
			UIButtonScaleObj.enabled = true;
			UIButtonScaleObj.enabled = false;
			return true;
		}
		return false;
	}
	
	//冷却
	IEnumerator startlengque(){
		
		// Set before the first yield, so the checkcanget call OnPress makes right after starting
		// this coroutine already sees the cooldown.
		isleng = true;
		// Shrinks the overlay's y scale linearly to 0 over lengtime; for an Archer, from 110 to 0
		// over 1.5 s.
		iTween.ScaleTo(theze.gameObject,iTween.Hash("y",0f,"time",lengtime,"EaseType","linear"));
		
		yield return new WaitForSeconds(lengtime);
		// From here checkcanget can return true again, provided the player can still afford the
		// unit.
		isleng = false;
		
		// When another unit is already affordable, the button pulses: it grows to 0.25 in 0.1 s,
		// and iTween's onComplete then calls ScaleTodone on this object. Unlike checkcanget, this
		// test does not look at GlobalVar.isable.
		if(	GlobalVar.myYinbi>=useYinbi && (GlobalVar.myRenkou+Renkou) <= GlobalVar.AllowRenkou){
		
			iTween.ScaleTo(gameObject,iTween.Hash("x",0.25f,"y",0.25f,"time",0.1f,"EaseType","linear","onComplete","ScaleTodone"));
		}
	}
	
	/// <summary>
	/// Returns the button to 0.24 scale, ending the pulse started in startlengque.
	/// </summary>
	void ScaleTodone(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.24f,"y",0.24f,"time",0.1f,"EaseType","linear"));
	}
	
	void OnPress(bool isDown) {
		
		// NGUI calls OnPress on both press and release. checkcanget runs first in both cases and
		// refreshes the tint, but only a press (isDown) spawns, and never while
		// GlobalVar.iszhanting is true.
		if(checkcanget() && isDown && !GlobalVar.iszhanting){
			
			// Cost and population are charged before the spawn, so yds.refreshValue below shows
			// the charged totals.
			GlobalVar.myYinbi -= useYinbi;
			GlobalVar.myRenkou += Renkou;
			
			Add_knight();
			
			yds.refreshValue();
			
			theze.transform.localScale = ze100;
			StartCoroutine(startlengque());
			
			// Runs the check again now that isleng is true, so the tint reflects the new balance
			// at once instead of after the next 0.3 s poll.
			checkcanget();
		}
	}
	
	/// <summary>
	/// Spawns one instance of the prefab for thischarer, copies ArmyManager's attack and life
	/// values and this button's population onto its CharecterBaseScript, and plays the unit's
	/// sound.
	/// </summary>
	void Add_knight(){
		
		// rando picks the spawn row: it is the y coordinate and, times 12, the z coordinate.
		// Example: 7.0 gives position (-16, 7, 84). Warlock, Cavalry and Royal_Knight draw it
		// again from narrower ranges.
		float rando = Random.Range(5.8f,9.6f);
		
		if(thischarer==CharecterEnum.Swordsman){
			// Any NowMode other than -1 spawns the unit only locally, at x = -16.
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Swordsman,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Swordsman.attackValue;
				targt.LiveValue = ArmyManager.Swordsman.liveValue;
				targt.Renkou = Renkou;
				NGUITools.PlaySound(SwordsmanOut);
			}else{
				// In mode -1 the shared counter gives each spawn a number; it is increased before
				// the side test, so both sides draw from the same sequence.
				PvP.PvPNoNow ++;
				// Side "S" spawns at x = -16 with the prefab's own facing; any other side spawns
				// at x = 68, mirrored by negating localScale.x, with the unit's myZY set to "E".
				if(GlobalVar.myZY == "S"){
					GameObject msd;
					msd = (GameObject)Instantiate(Swordsman,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Swordsman.attackValue;
					targt.LiveValue = ArmyManager.Swordsman.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(SwordsmanOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					// The number, as a string, keys this unit in PvP.ChatManage; assigning through
					// the indexer replaces any earlier unit stored under the same key.
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd;
					msd = (GameObject)Instantiate(Swordsman,new Vector3(68,rando,rando*12),Quaternion.identity);
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					targt.AttackValue = ArmyManager.Swordsman.attackValue;
					targt.LiveValue = ArmyManager.Swordsman.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(SwordsmanOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				// Reports type, number and row through PvP.sendMArm; InvariantCulture writes rando
				// with a '.' decimal point whatever the device locale, e.g. "7.25".
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
		}else if(thischarer==CharecterEnum.Archer){
			
			// The same three spawn paths as Swordsman, with the Archer prefab held in the field
			// Acher.
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Acher,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Archer.attackValue;
				targt.LiveValue = ArmyManager.Archer.liveValue;
				targt.Renkou = Renkou;
				NGUITools.PlaySound(ArcherOut);
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Acher,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Archer.attackValue;
					targt.LiveValue = ArmyManager.Archer.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(ArcherOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Acher,new Vector3(68,rando,rando*12),Quaternion.identity);
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					targt.AttackValue = ArmyManager.Archer.attackValue;
					targt.LiveValue = ArmyManager.Archer.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(ArcherOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
		}else if(thischarer==CharecterEnum.Pikeman){
			
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Pikeman,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Pikeman.attackValue;
				targt.LiveValue = ArmyManager.Pikeman.liveValue;
				targt.Renkou = Renkou;
				NGUITools.PlaySound(PikemanOut);
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Pikeman,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Pikeman.attackValue;
					targt.LiveValue = ArmyManager.Pikeman.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(PikemanOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Pikeman,new Vector3(68,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt.AttackValue = ArmyManager.Pikeman.attackValue;
					targt.LiveValue = ArmyManager.Pikeman.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(PikemanOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
		}else if(thischarer==CharecterEnum.Armored_Swordsman){
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Armored_Swordsman,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Armored_Swordsman.attackValue;
				targt.LiveValue = ArmyManager.Armored_Swordsman.liveValue;
				targt.Renkou = Renkou;
				NGUITools.PlaySound(Armored_SwordsmanOut);
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Armored_Swordsman,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Armored_Swordsman.attackValue;
					targt.LiveValue = ArmyManager.Armored_Swordsman.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(Armored_SwordsmanOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Armored_Swordsman,new Vector3(68,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt.AttackValue = ArmyManager.Armored_Swordsman.attackValue;
					targt.LiveValue = ArmyManager.Armored_Swordsman.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(Armored_SwordsmanOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
		}else if(thischarer==CharecterEnum.Warlock){
			
			// Warlock rows are drawn from 5.88 to 8.2 instead of the default range.
			rando = Random.Range(5.88f,8.2f);
			
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Warlock,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Warlock.attackValue;
				targt.LiveValue = ArmyManager.Warlock.liveValue;
				targt.Renkou = Renkou;
				NGUITools.PlaySound(WarlockOut);
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Warlock,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Warlock.attackValue;
					targt.LiveValue = ArmyManager.Warlock.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(WarlockOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Warlock,new Vector3(68,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt.AttackValue = ArmyManager.Warlock.attackValue;
					targt.LiveValue = ArmyManager.Warlock.liveValue;
					targt.Renkou = Renkou;
					NGUITools.PlaySound(WarlockOut);
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
		}else if(thischarer==CharecterEnum.Cavalry){
			
			// Cavalry rows are drawn from 6.98 to 8.3. Its sound plays once, after the mode
			// branch, on every path.
			rando = Random.Range(6.98f,8.3f);
			
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Cavalry,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Cavalry.attackValue;
				targt.LiveValue = ArmyManager.Cavalry.liveValue;
				targt.Renkou = Renkou;
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Cavalry,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Cavalry.attackValue;
					targt.LiveValue = ArmyManager.Cavalry.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Cavalry,new Vector3(68,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt.AttackValue = ArmyManager.Cavalry.attackValue;
					targt.LiveValue = ArmyManager.Cavalry.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
			NGUITools.PlaySound(CavalryOut);
			
		}else if(thischarer==CharecterEnum.Witch){
			
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Witch,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Witch.attackValue;
				targt.LiveValue = ArmyManager.Witch.liveValue;
				targt.Renkou = Renkou;
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Witch,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Witch.attackValue;
					targt.LiveValue = ArmyManager.Witch.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Witch,new Vector3(68,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt.AttackValue = ArmyManager.Witch.attackValue;
					targt.LiveValue = ArmyManager.Witch.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
			// Witch, like Cavalry and Royal_Guards, plays its sound after the mode branch, once
			// for each spawn.
			NGUITools.PlaySound(WitchOut);
			
		}else if(thischarer==CharecterEnum.Royal_Guards){
			
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Royal_Guards,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Royal_Guards.attackValue;
				targt.LiveValue = ArmyManager.Royal_Guards.liveValue;
				targt.Renkou = Renkou;
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Royal_Guards,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Royal_Guards.attackValue;
					targt.LiveValue = ArmyManager.Royal_Guards.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Royal_Guards,new Vector3(68,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt.AttackValue = ArmyManager.Royal_Guards.attackValue;
					targt.LiveValue = ArmyManager.Royal_Guards.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
			NGUITools.PlaySound(Royal_GuardsOut);
			
		}else if(thischarer==CharecterEnum.Royal_Knight){
			// Royal_Knight uses the same narrower row range as Cavalry.
			rando = Random.Range(6.98f,8.3f);
			
			if(GlobalVar.NowMode != -1){
				GameObject msd = (GameObject)Instantiate(Royal_Knight,new Vector3(-16,rando,rando*12),Quaternion.identity);
				targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
				targt.AttackValue = ArmyManager.Royal_Knight.attackValue;
				targt.LiveValue = ArmyManager.Royal_Knight.liveValue;
				targt.Renkou = Renkou;
			}else{
				PvP.PvPNoNow ++;
				if(GlobalVar.myZY == "S"){
					GameObject msd = (GameObject)Instantiate(Royal_Knight,new Vector3(-16,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.AttackValue = ArmyManager.Royal_Knight.attackValue;
					targt.LiveValue = ArmyManager.Royal_Knight.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}else{
					GameObject msd = (GameObject)Instantiate(Royal_Knight,new Vector3(68,rando,rando*12),Quaternion.identity);
					targt = (CharecterBaseScript)msd.GetComponent("CharecterBaseScript");
					targt.myZY = "E";
					msd.transform.localScale = new Vector3(msd.transform.localScale.x*-1,msd.transform.localScale.y,msd.transform.localScale.z);
					targt.AttackValue = ArmyManager.Royal_Knight.attackValue;
					targt.LiveValue = ArmyManager.Royal_Knight.liveValue;
					targt.Renkou = Renkou;
					
					targt.PvPNo = PvP.PvPNoNow.ToString();
					PvP.ChatManage[targt.PvPNo] = targt;
				}
				
				PvP.sendMArm(thischarer,PvP.PvPNoNow.ToString(),rando.ToString(CultureInfo.InvariantCulture));
			}
			
			// Royal_Knight plays two sounds in sequence through a coroutine instead of a single
			// PlaySound call.
			StartCoroutine(Royal_KnightOut());
		}
		
		// Logs the counter, row and type with no separators. Unlike sendMArm, this formats rando
		// with the current culture; outside mode -1 the counter shows whatever value the last mode
		// -1 spawn left.
		Debug.Log("Marm:"+PvP.PvPNoNow.ToString()+rando.ToString()+thischarer.ToString());
	}
	
	//圣骑士声音
	IEnumerator Royal_KnightOut(){
		// Plays Royal_KnightROut, waits 0.5 s, then plays Royal_KnightHOut.
		NGUITools.PlaySound(Royal_KnightROut);
		yield return new WaitForSeconds(0.5f);
		NGUITools.PlaySound(Royal_KnightHOut);
	}
	
}
