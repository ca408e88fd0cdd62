/*
 * Drives one shop row for a consumable item. On Awake it reads the item's level from GlobalVar and
 * its stats from ItemManager. It then fills the row's labels and icons, or shows a locked row when
 * the level is not above zero. dobuy asks checkcanbuy whether the purchase fits the player's gold
 * and, when NowMode is -1, the stock cap. It then takes the gold, adds to the item's stored count
 * in GlobalVar and saves the slot.
 */
using UnityEngine;

public class BuyItemsitem : MonoBehaviour
{
	public ItemEnum thisItm;
	public UISprite CName;
	public UILabel gold;
	public UILabel attackValue;
	public UILabel attackValueB;
	public UILabel needGold;
	public UISprite ico;
	public UISprite hideLv;
	public UISprite hideAico;
	public UISprite hideHico;
	public GameObject hideupbtn;
	public UISprite txtunlock;
	public UILabel unlockt;
	public UISprite ohterico;
	/// <summary>
	/// Level read in Awake. A value of zero or below sends the row to dplock.
	/// </summary>
	private int nowlv;
	private int unlockwv;
	private int MAXLV ;
	private int ttpye;
	private TitItemUpgrade trgt;
	public GameObject theobj;
	public AudioClip buyok;
	public AudioClip buyerror;
	/// <summary>
	/// Price of one unit. Awake sets it only on the unlocked branches, and checkcanbuy and dobuy
	/// multiply it by the count bought.
	/// </summary>
	private int usegd;
	
	void Awake()
	{
		if (thisItm==ItemEnum.iMysteryWater) {
			nowlv = GlobalVar.Itm_MysteryWaterLevel;
			CName.spriteName = GlobalVar.gLanguageStr("TxtWater");
			// Mystery Water, Standby and Boulder hide hideHico; only Flurry and Spartan Souls set
			// it to the "Tico" sprite.
			hideHico.gameObject.SetActive(false);
			unlockwv = ItemManager.iMysteryWater.unlockwv;
			
			if (nowlv>0) {
				
				ico.spriteName = "icoWater";
				ohterico.spriteName = "Micoadd";
				usegd = ItemManager.iMysteryWater.useGold;
				gold.text = usegd.ToString();
				attackValue.text = ItemManager.iMysteryWater.attackValue.ToString();
			}else{
				dplock();
			}
		}else if (thisItm==ItemEnum.iFlurry) {
			nowlv = GlobalVar.Itm_FlurryLevel;
			CName.spriteName = GlobalVar.gLanguageStr("TxtFlurry");
			unlockwv = ItemManager.iFlurry.unlockwv;
			
			if (nowlv>0) {
				
				ico.spriteName = "icoFlurry";
				ohterico.spriteName = "Hjicoadd";
				hideHico.spriteName = "Tico";	
				usegd = ItemManager.iFlurry.useGold;
				gold.text = usegd.ToString();
				// Shows the multiplier as a bonus percentage: an attackValue of 1.5 gives
				// (0.5)*100, shown as "50%".
				attackValue.text = ((ItemManager.iFlurry.attackValue-1)*100)+"%";
				attackValueB.text = ItemManager.iFlurry.stime.ToString();
			}else{
				
					dplock();
			}
			
		}else if (thisItm==ItemEnum.iSpartanSouls) {
			
			nowlv = GlobalVar.Itm_SpartanSoulsLevel;
			CName.spriteName = GlobalVar.gLanguageStr("TxtSouls");
			unlockwv = ItemManager.iSpartanSouls.unlockwv;
			
			if (nowlv>0) {
				
				
				ico.spriteName = "icoSouls";
				ohterico.spriteName = "Llicoadd";
				hideHico.spriteName = "Tico";
				usegd = ItemManager.iSpartanSouls.useGold;
				gold.text = usegd.ToString();
				attackValue.text = ((ItemManager.iSpartanSouls.attackValue-1)*100)+"%";
				attackValueB.text = ItemManager.iSpartanSouls.stime.ToString();
			}else{

				
					dplock();
			}
			
		}else if (thisItm==ItemEnum.iStandby) {
			nowlv = GlobalVar.Itm_StandbyLevel;
			CName.spriteName = GlobalVar.gLanguageStr("TxtStandby");
			// Standby shows no attack values, so both secondary icons are hidden.
			ohterico.gameObject.SetActive(false);
			hideHico.gameObject.SetActive(false);
			unlockwv = ItemManager.iStandby.unlockwv;
			if (nowlv>0) {
				ico.spriteName = "icoStandby";
				usegd = ItemManager.iStandby.useGold;
				gold.text = usegd.ToString();
			}else{

				
					dplock();
			}
			
		}else if (thisItm==ItemEnum.iBoulder) {
			nowlv = GlobalVar.Itm_BoulderLevel;
			CName.spriteName = GlobalVar.gLanguageStr("TxtBoulder");
			unlockwv = ItemManager.iBoulder.unlockwv;
			hideHico.gameObject.SetActive(false);
			if (nowlv>0) {
				ico.spriteName = "icoBoulder";
				// When NowMode is -1 the shown Boulder attack is halved, so an attackValue of 30
				// displays as 15.
				if (GlobalVar.NowMode!=-1) {
					attackValue.text = ItemManager.iBoulder.attackValue.ToString();
				}else{
					attackValue.text = (ItemManager.iBoulder.attackValue/2).ToString();
				}
				
				usegd = ItemManager.iBoulder.useGold;
				gold.text = usegd.ToString();
			}else{
				dplock();
			}
		}
	}
	
	

	/// <summary>
	/// Returns whether count more of this item can be bought. When NowMode is -1, stock is also
	/// capped at 10 (5 for Boulder), and any other item is refused. In other modes only gold is
	/// checked.
	/// </summary>
	bool checkcanbuy(int count){
		if (GlobalVar.NowMode!=-1) {
			if (GlobalVar.myGold >= count*usegd) {
				
				return true;
			}else{
				return false;
			}
		}else{
			// The gold check runs before any cap check, so lacking gold refuses the buy whatever
			// the stock.
			if (GlobalVar.myGold >= count*usegd) {
				
					if (thisItm==ItemEnum.iMysteryWater) {
						if ( GlobalVar.Itm_MysteryWaterCount +count > 10) {
							
							return false;
						}
					}else if (thisItm==ItemEnum.iFlurry) {
						if ( GlobalVar.Itm_FlurryCount + count > 10) {
							
							return false;
						}
					}else if (thisItm==ItemEnum.iSpartanSouls) {
						if ( GlobalVar.Itm_SpartanSoulsCount + count > 10) {
							
							return false;
						}
					}else if (thisItm==ItemEnum.iStandby) {
						if ( GlobalVar.Itm_StandbyCount + count > 10) {
							
							return false;
						}
					}else if (thisItm==ItemEnum.iBoulder) {
						if ( GlobalVar.Itm_BoulderCount + count> 5) {

							return false;
						}
					}else{
						return false;
					}

					return true;
			}else{
				return false;
			}
		}
	}
	/// <summary>
	/// Plays buyok and applies the purchase only when checkcanbuy passes; otherwise it plays
	/// buyerror and changes nothing.
	/// </summary>
	void dobuy(int cnt){
		
		if (checkcanbuy(cnt)) {
			NGUITools.PlaySound(buyok);
			
					// Deducts the total price, for example 3 units at 20 gold each costs 60.
					GlobalVar.myGold -= cnt*usegd;
				
				if (thisItm==ItemEnum.iMysteryWater) {
					GlobalVar.Itm_MysteryWaterCount+=cnt;
				}else if (thisItm==ItemEnum.iFlurry) {
					GlobalVar.Itm_FlurryCount+=cnt;
				}else if (thisItm==ItemEnum.iSpartanSouls) {
					GlobalVar.Itm_SpartanSoulsCount+=cnt;
				}else if (thisItm==ItemEnum.iStandby) {
					GlobalVar.Itm_StandbyCount += cnt;
				}else if (thisItm==ItemEnum.iBoulder) {
					GlobalVar.Itm_BoulderCount += cnt;
				}
				// Saves only after both gold and count have changed, so the stored slot holds both
				// updates together.
				GameManager.saveslot();
		}else{
			NGUITools.PlaySound(buyerror);
		}
	}
	/// <summary>
	/// Turns the row into its locked form. It swaps in the lock icon, hides the level, the stat
	/// icons, the upgrade button and theobj, and shows the localized unlock sprite.
	/// </summary>
	void dplock(){
		ico.spriteName = "Mag_unlockico";
		hideLv.gameObject.SetActive(false);
		hideAico.gameObject.SetActive(false);
		hideHico.gameObject.SetActive(false);
		hideupbtn.gameObject.SetActive(false);
		theobj.SetActive(false);
		txtunlock.spriteName = GlobalVar.gLanguageStr("Txtunlock");
		txtunlock.gameObject.SetActive (true);
		// Fills the wave label only when it is empty or still "Wave0", so any other preset text is
		// kept; an unlockwv of 5 gives "Wave5".
		if (unlockt.text== string.Empty|| unlockt.text=="Wave0") {
			unlockt.text = "Wave"+unlockwv.ToString();
			
		}
		
		
	}
}
