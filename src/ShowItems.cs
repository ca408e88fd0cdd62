using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the stock of one power-up item; hides the whole slot (the parent) if the item is not
/// unlocked.
/// </summary>
public class ShowItems : MonoBehaviour {

	public ItemEnum thisitem;
	public UILabel cnt;
	public UISlicedSprite bg;
	public UISprite pvpmax;
	// Use this for initialization
	void Start () {
		this.pvpmax.gameObject.SetActive(false);
		getdata();
	}
	
	void getdata(){
		if(thisitem==ItemEnum.iMysteryWater)
		{
			if(GlobalVar.Itm_MysteryWaterLevel>0)
			{
				// NowMode -1 is versus mode, where the shown count is capped and the cap marker
				// appears.
				if(GlobalVar.NowMode!=-1)
				cnt.text=GlobalVar.Itm_MysteryWaterCount.ToString();
				else
				{
					
						// Versus cap of 10 for this item: for example a stock of 14 shows "10".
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
				
						// Boulder has a lower versus cap of 5 than the other items.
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
	
	void OnEnable(){
		base.StartCoroutine(refreshValue());
	}
	
	/// <summary>
	/// Polls every 0.3 s so counts follow purchases made on this screen.
	/// </summary>
	IEnumerator refreshValue(){
		getdata();
		yield return new WaitForSeconds(0.3f);
		base.StartCoroutine(refreshValue());
	}
	
}
