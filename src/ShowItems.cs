/*
 * Runs one item slot in the battle interface. getdata, called on Start and every 0.3 seconds,
 * shows the stock of thisitem and its icon, or hides the slot's parent when the item's level is 0.
 * OnPress spends and applies the item, spawning its prefab from Resources for the side worked out
 * from NowMode and myZY. The stock counts live in GlobalVar, where getdata, spend and other code
 * share them.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class ShowItems : MonoBehaviour {

	public ItemEnum thisitem;
	public UILabel cnt;
	public UISlicedSprite bg;
	public UISprite pvpmax;
	// Use this for initialization
	void Start () {
		// Hidden at the start; getdata only ever turns it on, in PvP when the stock reaches the
		// cap.
		this.pvpmax.gameObject.SetActive(false);
		getdata();
	}
	
	void getdata(){
		if(thisitem==ItemEnum.iMysteryWater)
		{
			if(GlobalVar.Itm_MysteryWaterLevel>0)
			{
				// In PvP (NowMode -1) the shown count is capped at 10, or at 5 for Boulder, and
				// pvpmax marks the cap; spend still works from the real count. Example: 14 Flurry
				// shows "10" with the marker.
				if(GlobalVar.NowMode!=-1)
				cnt.text=GlobalVar.Itm_MysteryWaterCount.ToString();
				else
				{
					
						if(GlobalVar.Itm_MysteryWaterCount>=10)
						{
							this.pvpmax.gameObject.SetActive(true);
							cnt.text="10";
						}
						else
						{
							cnt.text=GlobalVar.Itm_MysteryWaterCount.ToString();
						}
				}
				
			bg.spriteName="ItemMysteryWaterIco";
			}else
			this.transform.parent.gameObject.SetActive(false);
		}
		else
		if(thisitem==ItemEnum.iFlurry)
		{if(GlobalVar.Itm_FlurryLevel>0)
			{
				if(GlobalVar.NowMode!=-1)
				cnt.text=GlobalVar.Itm_FlurryCount.ToString();
				else
				{
					
						if(GlobalVar.Itm_FlurryCount>=10)
						{
							this.pvpmax.gameObject.SetActive(true);
							cnt.text="10";
						}
						else
						{
							cnt.text=GlobalVar.Itm_FlurryCount.ToString();
						}
				}
				
			bg.spriteName="ItemFlurryIco";
			}else
			this.transform.parent.gameObject.SetActive(false);
		}
		else
		if(thisitem==ItemEnum.iSpartanSouls)
		{
			if(GlobalVar.Itm_SpartanSoulsLevel>0)
			{
				if(GlobalVar.NowMode!=-1)
				cnt.text=GlobalVar.Itm_SpartanSoulsCount.ToString();
				else
				{
				
						if(GlobalVar.Itm_SpartanSoulsCount>=10)
						{
							this.pvpmax.gameObject.SetActive(true);
							cnt.text="10";
						}
						else
						{
							cnt.text=GlobalVar.Itm_SpartanSoulsCount.ToString();
						}
				}
			bg.spriteName="ItemSpartanSoulsIco";
			}else
			this.transform.parent.gameObject.SetActive(false);
		}
		else
		if(thisitem==ItemEnum.iStandby)
		{
			if(GlobalVar.Itm_StandbyLevel>0)
			{
				if(GlobalVar.NowMode!=-1)
				cnt.text=GlobalVar.Itm_StandbyCount.ToString();
				else
				{
				
						if(GlobalVar.Itm_StandbyCount>=10)
						{
							this.pvpmax.gameObject.SetActive(true);
							cnt.text="10";
						}
						else
						{
							cnt.text=GlobalVar.Itm_StandbyCount.ToString();
						}
				}
			bg.spriteName="ItemStandByIco";
			}else
			this.transform.parent.gameObject.SetActive(false);
		}
		else
		if(thisitem==ItemEnum.iBoulder)
		{
			if(GlobalVar.Itm_BoulderLevel>0)
			{
				if(GlobalVar.NowMode!=-1)
				cnt.text=GlobalVar.Itm_BoulderCount.ToString();
				else
				{
				
						if(GlobalVar.Itm_BoulderCount>=5)
						{
							this.pvpmax.gameObject.SetActive(true);
							cnt.text="5";
						}
						else
						{
							cnt.text=GlobalVar.Itm_BoulderCount.ToString();
						}
				}
			bg.spriteName="ItemBoulderIco";
			}else
			this.transform.parent.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// A press on a stocked slot in battle spends one and uses the item for the local side, as
	/// PvP.revOItm and revOStandby do for the opponent's; the standby slot pressed again ends the
	/// line. In PvP the use is sent to the opponent.
	/// </summary>
	IEnumerator OnPress(bool isDown){
		// The hero object is LeonidasE only for the E side in PvP; in every other case it is
		// Leonidas.
		GameObject leo=GameObject.Find((GlobalVar.NowMode==-1 && GlobalVar.myZY=="E")?"LeonidasE":"Leonidas");
		// Only presses go on, and nothing happens while isable is false, iszhanting is set or no
		// hero object is found.
		if(!isDown || leo==null || !GlobalVar.isable || GlobalVar.iszhanting) yield break;
		CharecterBaseScript hero=(CharecterBaseScript)leo.GetComponent("CharecterBaseScript");
		// Outside PvP the local side is S.
		bool isS=GlobalVar.NowMode!=-1 || GlobalVar.myZY=="S";
		// This cancel branch spends nothing and skips saving; it removes only the Standby objects
		// whose isS matches the local side.
		if(thisitem==ItemEnum.iStandby && GlobalVar.StandbyFlag){
			foreach(GameObject t in GameObject.FindGameObjectsWithTag("Standby")){
				if(((StandByPrefab)t.GetComponent("StandByPrefab")).isS==isS) Destroy(t);
			}
			GlobalVar.StandbyFlag=false;
			if(GlobalVar.NowMode==-1) PvP.sendMstanbycancel(hero.PvPNo);
			yield break;
		}
		if(!spend()) yield break;
		// The game is saved right after spending, before the item takes effect.
		GameManager.saveslot();
		if(thisitem==ItemEnum.iMysteryWater){
			GlobalVar.myMagicValue+=ItemManager.iMysteryWater.attackValue;
			// Magic is clamped to AllMagicValue: for example, 80 plus 30 with a cap of 100 leaves
			// 100. MysteryWater spawns nothing and sends nothing in PvP.
			if(GlobalVar.myMagicValue>GlobalVar.AllMagicValue) GlobalVar.myMagicValue=GlobalVar.AllMagicValue;
			yield break;
		}
		// x is read before the wait, so Standby is placed where the hero stood at the press;
		// Flurry and SpartanSouls use the hero's position after the wait.
		float x=leo.transform.position.x;
		if(GlobalVar.NowMode==-1){
			// InvariantCulture writes the decimal point as '.', so the text does not vary with the
			// device locale.
			if(thisitem==ItemEnum.iStandby) PvP.sendMstandby(hero.PvPNo,x.ToString(CultureInfo.InvariantCulture));
			else PvP.sendMItem(thisitem);
		}
		// In PvP the message goes out before the local spawn; h is set on the hero, and the prefab
		// appears 0.1 seconds later.
		hero.h=21;
		yield return new WaitForSeconds(0.1f);
		GameObject spawned;
		if(thisitem==ItemEnum.iBoulder){
			spawned=(GameObject)Instantiate(Resources.Load("item/Boulder"),new Vector3(isS?-19f:71f,6.648936f,0),Quaternion.identity);
			// Boulder starts at x -19 for the S side and at x 71 for the E side, and it is flipped
			// horizontally for E.
			if(!isS) spawned.transform.localScale=new Vector3(-1,1,1);
			((Boulder)spawned.GetComponent("Boulder")).isS=isS;
		}else if(thisitem==ItemEnum.iFlurry){
			spawned=(GameObject)Instantiate(Resources.Load("item/pentagramRitual"),leo.transform.position,Quaternion.identity);
			((FurryScript)spawned.GetComponent("FurryScript")).isS=isS;
		}else if(thisitem==ItemEnum.iSpartanSouls){
			spawned=(GameObject)Instantiate(Resources.Load("item/SpartanSouls"),leo.transform.position,Quaternion.identity);
			((SpartanSoulsScript)spawned.GetComponent("SpartanSoulsScript")).isS=isS;
		}else{
			spawned=(GameObject)Instantiate(Resources.Load("item/StandByPrefab"),new Vector3(x,8.282307f,0),Quaternion.identity);
			((StandByPrefab)spawned.GetComponent("StandByPrefab")).isS=isS;
		}
	}
	
	// Takes one of this slot's item from the stock; false when none is left.
	bool spend(){
		if(thisitem==ItemEnum.iMysteryWater && GlobalVar.Itm_MysteryWaterCount>0) GlobalVar.Itm_MysteryWaterCount--;
		else if(thisitem==ItemEnum.iFlurry && GlobalVar.Itm_FlurryCount>0) GlobalVar.Itm_FlurryCount--;
		else if(thisitem==ItemEnum.iSpartanSouls && GlobalVar.Itm_SpartanSoulsCount>0) GlobalVar.Itm_SpartanSoulsCount--;
		else if(thisitem==ItemEnum.iStandby && GlobalVar.Itm_StandbyCount>0) GlobalVar.Itm_StandbyCount--;
		else if(thisitem==ItemEnum.iBoulder && GlobalVar.Itm_BoulderCount>0) GlobalVar.Itm_BoulderCount--;
		else return false;
		return true;
	}
	
	void OnEnable(){
		base.StartCoroutine(refreshValue());
	}
	
	/// <summary>
	/// Each pass starts a new coroutine after the wait instead of looping.
	/// </summary>
	IEnumerator refreshValue(){
		getdata();
		yield return new WaitForSeconds(0.3f);
		base.StartCoroutine(refreshValue());
	}
	
}
