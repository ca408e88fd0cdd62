/*
 * Runs the results panel shown after a wave, an endless run or a PvP match. Start works out
 * collected gold and award gold from the GlobalVar mode and outcome, fills the labels, posts
 * leaderboard scores, credits the total to GlobalVar.myGold and saves. The refreash coroutine
 * recomputes the total every second, so a later change to GlobalVar.isDouble is picked up. donext
 * runs once per panel because of isget: it settles the gap between creditedGolds and latestGolds,
 * closes the panel and opens the loading screen with "battle" or "upgrade".
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;

using System.Collections.Generic;
using System;

public class TitWaveOverScript : MonoBehaviour
{
	public GameObject pn;
	UICamera basewin;
	public UISprite txt;
	public UISprite txtVic;
	public UISprite TxtVicCon;
	public UISprite TxtVicConTal;
	public UISlicedSprite doubleBtn;
	public UIButton doubleBtnB;
	public UILabel collectedGoldValue;
	public UILabel AwardsGoldstext;
	public UILabel ToTalGoldstext;
	public UILabel nowv;
			public loading _loading;

	public UISprite desGt;

	bool isget = false;

	private int AwardsGlods;
	private int ToTalGolds;
	private int collectedGolds;





	/// <summary>
	/// When ads are shown, Start hides okBtn, and this brings it back after six seconds.
	/// </summary>
	System.Collections.IEnumerator showOkBtnLater(){


		yield return new WaitForSeconds(6);
		okBtn.SetActive (true);
				
		}
	/// <summary>
	/// Clearing isget here, before any donext call, lets the first donext settle gold.
	/// </summary>
	void Awake(){

		isget = false;


				
		}
	void Start ()
	{
				

		if (GlobalVar.showadv == 1) {
						
						okBtn.SetActive (false);
						StartCoroutine (showOkBtnLater ());
				}



		AwardsGlods = 0;
		ToTalGolds = 0;
		collectedGolds = 0;
		if (GlobalVar.NowMode > 0) {

						// Endless modes scale the pickup count by a random int from 60 to 79,
						// because the int Range excludes its max. Example: 5 pickups give 300 to
						// 395.
						collectedGolds = GlobalVar.collectedGlod * UnityEngine.Random.Range (60, 80);




				} else {
						// The zero check avoids dividing by collectedGlodAll. Otherwise the share
						// of pickups is applied to collectedGlodCash with ±10% noise. Example: 30
						// of 60 with cash 1000 and a factor of 1.0 gives 500.
						if (GlobalVar.collectedGlod == 0 || GlobalVar.collectedGlodAll == 0) {

								collectedGolds = 0;

								} else {
								collectedGolds = (int)(((float)GlobalVar.collectedGlod / (float)GlobalVar.collectedGlodAll) * GlobalVar.collectedGlodCash * UnityEngine.Random.Range (0.9f, 1.1f));


								}
				}
		
		
		
		
		
		
		
		// Disabling the base UICamera stops UI input behind the panel. Behitdone turns it back on
		// only if it was found here.
		if (GameObject.Find("BaseCamera")!=null) {
	
			basewin= (UICamera) GameObject.Find("BaseCamera").GetComponent("UICamera");
				basewin.enabled=false;
	
				}
		// Main Camera with mainScript must exist. Its loading object is what donext shows later.
		mainScript cameraScript= (mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
		_loading=cameraScript.loading;
		// The panel grows from zero scale. closeTit reverses this.
		iTween.ScaleFrom(pn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo"));

		if (GlobalVar.NowMode == 1) {

				nowv.text = "Endless mode";
						} else if (GlobalVar.NowMode == 2) {
				nowv.text = "Adv Endless mode";
						} else if (GlobalVar.NowMode == 3) {
								nowv.text = "Hell Endless mode";
						} else if (GlobalVar.NowMode == -1) {
								nowv.text = "Player vs Player";
						} else {

								nowv.text = "Wave " + GlobalVar.nowWave;
						}
		desGt.gameObject.SetActive (false);

	 // Outside PvP, only a win earns an award. Campaign looks up the current wave, and endless
	 // modes 1 to 3 use the fixed table slots 68, 69 and 70.
	 if(GlobalVar.NowMode != -1){
				if (GlobalVar.isSwin) {
				
					iTween.AudioTo (GlobalVar.bgMusic.gameObject, 1.0f, 1, 1);
	
		
					txt.spriteName = "SPARWIN";

						if(GlobalVar.isDesGate)
				       { 
				     		 desGt.gameObject.SetActive (true);
					 		 desGt.spriteName=GlobalVar.gLanguageStr("TxtcuihuiG");
					   	}
					
						if(GlobalVar.NowMode==0){

							AwardsGlods = getAwardsGlod (GlobalVar.nowWave);

							}else if(GlobalVar.NowMode==1){
								AwardsGlods = getAwardsGlod (68);

								}else if(GlobalVar.NowMode==2){
								AwardsGlods = getAwardsGlod (69);
								
								}else if(GlobalVar.NowMode==3){
								AwardsGlods = getAwardsGlod (70);
								
								}				


						
						
				} else {
						AwardsGlods = 0;
						txt.spriteName = "ZOBWIN";
						
				}


				}else{
					
					//pvp
					
					
					if( GlobalVar.myZY=="S"){
					// On the "S" side a true isSwin is a win. The winner gets a flat 3000 and
					// reports a PvP win.
					if (GlobalVar.isSwin) {
							
							iTween.AudioTo (GlobalVar.bgMusic.gameObject, 1.0f, 1, 1);
							
							
							txt.spriteName = "SPARWIN";
							
							if(GlobalVar.isDesGate)
							{ 
									desGt.gameObject.SetActive (true);
									desGt.spriteName=GlobalVar.gLanguageStr("TxtcuihuiG");
								}
							AwardsGlods = 3000;
							
							PvP.pvpreportpvpwintimes();
							
							
							
					} else {
							AwardsGlods = 0;
							txt.spriteName = "ZOBWIN";
							
					}

					
					}else{
						
						
						// On the other side the meaning of isSwin flips, so a false value is this
						// player's win.
						if (GlobalVar.isSwin) {
								
							
								AwardsGlods = 0;
								txt.spriteName = "ZOBWIN";
								
						} else {
								
								iTween.AudioTo (GlobalVar.bgMusic.gameObject, 1.0f, 1, 1);
								
								
								txt.spriteName = "SPARWIN";
								
								if(GlobalVar.isDesGate)
								{ 
										desGt.gameObject.SetActive (true);
										desGt.spriteName=GlobalVar.gLanguageStr("TxtcuihuiG");
								}
								AwardsGlods = 3000;
								
								PvP.pvpreportpvpwintimes();
						}

						
						}


					}




					

				txtVic.spriteName = GlobalVar.gLanguageStr ("TxtVic");
				TxtVicCon.spriteName = GlobalVar.gLanguageStr ("TxtVicCon");
				TxtVicConTal.spriteName = GlobalVar.gLanguageStr ("TxtVicTal");

		// The " X2" label matches refreash, which counts the award twice when a gate was
		// destroyed.
		if(GlobalVar.isDesGate)
				{ 
		AwardsGoldstext.text =AwardsGlods.ToString()+" X2" ;
					
				}else{

						AwardsGoldstext.text =AwardsGlods.ToString() ;
						
						}
		collectedGoldValue.text = collectedGolds.ToString ();

				// The wave 1 check happens before the wave increment further down.
				if (GlobalVar.nowWave == 1) {
				
						txtVic.gameObject.SetActive (false);
						TxtVicCon.gameObject.SetActive (false);
						TxtVicConTal.gameObject.SetActive (false);
						doubleBtnB.gameObject.SetActive (false);



				}
			
	
			
		if (Social.localUser.authenticated) {
			
			if (GlobalVar.NowMode == 1) {
				// Endless scores are timerjishi times 10 on each mode's leaderboard. The callbacks
				// ignore the success flag.
				Social.ReportScore( GlobalVar.timerjishi * 10, 
						                   "grp.EndlessMode", success => {
							}  ); 
						
						
				} else if (GlobalVar.NowMode == 2) {
						Social.ReportScore (GlobalVar.timerjishi * 10, 
		                       "grp.AdvEndlessMode", success => {
						}); 
			
						
			
				} else if (GlobalVar.NowMode == 3) {
						Social.ReportScore (GlobalVar.timerjishi * 10, 
						                   "grp.HellEndlessMode", success => {
						})
						; 
					
					
				}
		}

				// StartCoroutine runs refreash up to its first yield, so ToTalGolds is already set
				// when creditedGolds reads it below.
				StartCoroutine (refreash ());

		// Screenshots are shown for a campaign win after wave 1, for any endless mode, and for
		// PvP.
		if (GlobalVar.isopenJT == 1) {

						if (GlobalVar.isSwin && GlobalVar.NowMode == 0 && GlobalVar.nowWave > 1) {
								StartCoroutine (getshot ());
						} else if (GlobalVar.NowMode > 0) {
								StartCoroutine (getshot ());
						} else if (GlobalVar.NowMode == -1) {
							StartCoroutine (getshot ());

								}



				}
			

			// creditedGolds is the amount credited now. donext adds the difference if the total changes
			// before the player continues.
			creditedGolds = ToTalGolds;

				// A campaign win moves nowWave forward before saving, so donext's loading choice
				// sees the next wave. Winning wave 1 leaves nowWave at 2 and loads "battle".
				if (GlobalVar.isSwin && GlobalVar.NowMode == 0) {
						GlobalVar.nowWave++;
						
				
				}
				// The total is credited and saved now, before the player presses anything. donext
				// only corrects the difference.
				GlobalVar.myGold +=ToTalGolds;
				//save here

				GameManager.saveslot ();

			StartCoroutine (reportsc ());

		if (GlobalVar.showadv == 1) {
						
						GlobalVar.showads ();
				}
		
	}

public	shotScreenScript shot1;
public	shotScreenScript shot2;
public	shotScreenScript shot3;
public	shotScreenScript shot4;
public	shotScreenScript shot5;

public	GameObject okBtn;

	/// <summary>
	/// After 0.6 s, this reveals up to five shot panels 0.5 s apart, as many as JT_count allows.
	/// Each flies in from its own offset over 0.8 s.
	/// </summary>
	System.Collections.IEnumerator getshot(){
		
				yield return new WaitForSeconds (0.6f);
				if (GlobalVar.JT_count > 0) {
						shot1.gameObject.SetActive (true);
						
			
						iTween.MoveFrom (shot1.gameObject, iTween.Hash ("x", -1.218548f, "y", 1.515483f, "time", 0.8));

			
				}
				
		
				yield return new WaitForSeconds (0.5f);
				if (GlobalVar.JT_count > 1) {
						shot2.gameObject.SetActive (true);
						iTween.MoveFrom (shot2.gameObject, iTween.Hash ("x", -2.87f, "y", -0.27f, "time", 0.8));
				
				}		yield return new WaitForSeconds (0.5f);
				if (GlobalVar.JT_count > 2) {
						shot3.gameObject.SetActive (true);
						iTween.MoveFrom (shot3.gameObject, iTween.Hash ("x", -2.87f, "y", -1.49f, "time", 0.8));
						}
					yield return new WaitForSeconds (0.5f);
				
				if (GlobalVar.JT_count > 3) {
						shot4.gameObject.SetActive (true);
						iTween.MoveFrom (shot4.gameObject, iTween.Hash ("x", 3.24f, "y", 1.01f, "time", 0.8));
				
				}		yield return new WaitForSeconds (0.5f);
				
				if (GlobalVar.JT_count > 4) {
						shot5.gameObject.SetActive (true);
						iTween.MoveFrom (shot5.gameObject, iTween.Hash ("x", 2.75f, "y", -1.01f, "time", 0.8));
						}				
		}

	/// <summary>
	/// GM_CollectedCoins grows on every call, even when nothing is reported. With Game Center
	/// outside PvP, it waits one second and reports coins. Silver is reported from the coin
	/// callback, so it follows the coin report.
	/// </summary>
	System.Collections.IEnumerator reportsc(){

		GlobalVar.GM_CollectedCoins +=collectedGolds;

		if (GlobalVar.isgamecenter) {
			if(GlobalVar.NowMode!=-1){
						yield return  new  WaitForSeconds (1);
						Social.ReportScore ((long)GlobalVar.GM_CollectedCoins, "grp.CollectedCoins", success => {
								Debug.Log ("reprt grp.CollectedCoins:" + GlobalVar.GM_CollectedCoins);
								upsilver ();
						});

				}
		}

		}



		void upsilver(){
				
				Social.ReportScore (GlobalVar.GM_CollectedSilver, "grp.CollectedSilver", success => {
						Debug.Log ("reprt grp.CollectedSilver:" + GlobalVar.GM_CollectedSilver);
						});
				
		}

		/// <summary>
		/// This restarts itself after each one-second wait, so the total keeps tracking isDouble
		/// and isDesGate for the panel's lifetime. Example: collected 300, award 200, gate
		/// destroyed and doubled gives (300 + 400) * 2 = 1400.
		/// </summary>
		System.Collections.IEnumerator refreash ()
		{
				if (GlobalVar.isDouble == 1) {

						if(GlobalVar.isDesGate)
						{ 
								ToTalGolds = (collectedGolds + AwardsGlods*2) * 2;
								
						}else{
								ToTalGolds = (collectedGolds + AwardsGlods) * 2;
						}

		
						ToTalGoldstext.text = ToTalGolds.ToString ();
						doubleBtn.spriteName = GlobalVar.gLanguageStr ("doubleBtn");
						// Once doubled, the double button is greyed and disabled so it cannot be
						// used again.
						doubleBtnB.enabled = false;
						doubleBtnB.isEnabled = false;
				} else {


						if(GlobalVar.isDesGate)
						{ 
								ToTalGolds = collectedGolds +AwardsGlods*2 ;

						}else{
								ToTalGolds = collectedGolds +AwardsGlods ;
						}






						ToTalGoldstext.text = ToTalGolds.ToString ();
						doubleBtn.spriteName = GlobalVar.gLanguageStr ("doubleBtnG");
						doubleBtnB.enabled = true;
				}



				// latestGolds holds the latest total for donext to settle against creditedGolds.
				latestGolds = ToTalGolds;

				yield return new WaitForSeconds (1);
		
				StartCoroutine (refreash ());
		
		
		
		
		
		}



	
/// <summary>
/// creditedGolds is what Start added to myGold, and latestGolds is refreash's newest total.
/// </summary>
int creditedGolds=0;
	int latestGolds=0;

		/// <summary>
		/// isget makes a second call only close the panel, so gold is not settled twice. Example:
		/// creditedGolds 500 and latestGolds 1000 add 500 to myGold.
		/// </summary>
		void donext ()
		{

						if (!isget) {

								isget = true;

				if(creditedGolds!=latestGolds){

				GlobalVar.myGold =GlobalVar.myGold-creditedGolds+latestGolds;
					GameManager.saveslot ();

						}
								closeTit ();




								// In mode 1, reaching 600 on timerjishi / 10 moves unlockMode from
								// exactly 1 to 2, so a higher unlock is never lowered.
								if (GlobalVar.NowMode == 1) {

										UnityEngine.Debug.Log	(GlobalVar.timerjishi);

										if (GlobalVar.timerjishi / 10 >= 600  ) {
												if (GlobalVar.unlockMode == 1) {
														GlobalVar.unlockMode = 2;
														GameManager.saveslot ();
														}
												}



										}

						// Mode 2 repeats the same threshold and moves unlockMode from 2 to 3.
						if (GlobalVar.NowMode == 2) {
							
							UnityEngine.Debug.Log	(GlobalVar.timerjishi);
							
							if (GlobalVar.timerjishi / 10 >= 600   ) {
									if (GlobalVar.unlockMode == 2) {
											GlobalVar.unlockMode = 3;
											GameManager.saveslot ();
											}
									}
							
							
							
						}

				} else {

						closeTit ();
				}
				
			  

				// Background music fades to silence over 1.5 s while the panel closes.
				iTween.AudioTo (GlobalVar.bgMusic.gameObject, 0.0f, 1, 1.5f);
			

							// nowWave may already be advanced by Start. Waves 1 and 2 go straight
							// to "battle", and later waves go to "upgrade".
							if (GlobalVar.nowWave == 1 || GlobalVar.nowWave == 2) {
								_loading.gameObject.SetActive (true);
								_loading.show ("battle");
						
						} else {
								_loading.gameObject.SetActive (true);
								_loading.show ("upgrade");
						
						}
		
		
	 
		
	
		}

		/// <summary>
		/// Builds the award table on each call and returns the entry for nwave. Slots 61 to 67 are
		/// never set and return 0. An index outside 0 to 70 throws IndexOutOfRangeException.
		/// Example: wave 5 returns 170.
		/// </summary>
		int getAwardsGlod (int nwave)
		{

		
				int[] zbGlodsArr = new int[71];
		
				zbGlodsArr [0] = 0;
				zbGlodsArr [1] = 0;
				zbGlodsArr [2] = 50;
				zbGlodsArr [3] = 80;
				zbGlodsArr [4] = 120;
				zbGlodsArr [5] = 170;
				zbGlodsArr [6] = 200;
				zbGlodsArr [7] = 250;
				zbGlodsArr [8] = 300;
				zbGlodsArr [9] = 400;
				zbGlodsArr [10] = 1000;
				
				zbGlodsArr [11] = 650;
				zbGlodsArr [12] = 700;
				zbGlodsArr [13] = 800;
				zbGlodsArr [14] = 900;
				zbGlodsArr [15] = 1000;
				zbGlodsArr [16] = 1200;
				zbGlodsArr [17] = 1500;

				zbGlodsArr [18] = 1750;
				zbGlodsArr [19] = 1900;
				zbGlodsArr [20] = 2150;
				zbGlodsArr [21] = 2250;

				zbGlodsArr [22] = 2350;
				zbGlodsArr [23] = 2450;
				zbGlodsArr [24] = 2500;
				
				zbGlodsArr [25] = 2700;
				zbGlodsArr [26] = 2900;
				zbGlodsArr [27] = 3100;
				zbGlodsArr [28] = 3300;
				zbGlodsArr [29] = 3500;



				zbGlodsArr [30] = 3600;
				zbGlodsArr [31] = 3850;
				zbGlodsArr [32] = 4000;
				zbGlodsArr [33] = 4280;
				zbGlodsArr [34] = 4350;

				zbGlodsArr [35] = 4550;
				zbGlodsArr [36] = 4750;
				zbGlodsArr [37] = 5050;
				zbGlodsArr [38] = 5250;
				zbGlodsArr [39] = 5500;

				zbGlodsArr [40] = 5800;
				zbGlodsArr [41] = 5700;
				zbGlodsArr [42] = 5850;
				zbGlodsArr [43] = 6000;
				zbGlodsArr [44] = 6250;
			
			zbGlodsArr [45] = 6500;
			zbGlodsArr [46] = 6500;
			zbGlodsArr [47] = 6500;
			zbGlodsArr [48] = 6500;
			zbGlodsArr [49] = 6500;
			zbGlodsArr [50] = 6500;

			zbGlodsArr [51] = 6750;
			zbGlodsArr [52] = 7000;
			zbGlodsArr [53] = 7000;
			zbGlodsArr [54] = 7000;
			zbGlodsArr [55] = 8000;



			zbGlodsArr [56] = 8500;
			zbGlodsArr [57] = 9000;
			zbGlodsArr [58] = 9500;
			zbGlodsArr [59] = 10000;
			zbGlodsArr [60] = 50000;



			zbGlodsArr [68] = 100000;
			zbGlodsArr [69] = 100000;
			zbGlodsArr [70] = 100000;
			return zbGlodsArr [nwave];

		}




		void closeTit ()
		{
	

				// The panel shrinks to zero, then iTween calls Behitdone on this object.
				// Destroying the panel earlier would cut the tween short.
				iTween.ScaleTo (pn.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.6, "EaseType", "easeInOutExpo", "onComplete", "Behitdone", "onCompleteTarget", gameObject));

			if (GlobalVar.showadv == 1) {
						GlobalVar.closeads ();
				}



				}

				/// <summary>
				/// Runs only as closeTit's tween completion. It restores the base camera's input
				/// and removes the whole panel.
				/// </summary>
				void Behitdone ()
				{
						if (basewin != null) {
								basewin.enabled = true;
								}
						Destroy (gameObject);
				}


		
				

}
