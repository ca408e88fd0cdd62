/*
 * Runs two resource meters stored in GlobalVar: a Yinbi count that refills over time and a Renkou
 * count shown against its cap. Start picks the Yinbi level and has getsetValue derive that level's
 * cap and tick. It then sets the Renkou cap from RenkouLever and, after 3 s, starts YDheart.
 * YDheart ticks myYinbi and calls refreshValue to update the labels, the bars and upBtn.
 */
using UnityEngine;
using System.Collections;

public class YDandRKScript : MonoBehaviour {

	public UILabel YDCountStr;
	public UILabel YDLeverStr;
	public UILabel RKCountStr;
	public UILabel RKLeverStr;
	public UISprite YDBar;
	public UISprite RKBar;
	public UISprite YDborder;
	public UISprite RKborder;
	
	public GameObject upBtn;
	/// <summary>
	/// Tick interval for YDheart, set only in getsetValue.
	/// </summary>
	private float YDrate;
	IEnumerator Start () {
		upBtn.SetActiveRecursively(false);
		if(GlobalVar.YinbiLeverBase == 0){	
			GlobalVar.YinbiLever = 1;
		}else{
			GlobalVar.YinbiLever = GlobalVar.YinbiLeverBase;
		}
		getsetValue();
		
		// Levels 1–5 give caps 15, 25, 50, 75 and 100 and widen the border by 0.1 per level.
		if(GlobalVar.RenkouLever == 1){
			GlobalVar.AllowRenkou = 15;
			RKborder.transform.localScale = new Vector3(0.36f,   0.2973761f,   1f);
		}else if(GlobalVar.RenkouLever == 2){
			GlobalVar.AllowRenkou = 25;
			RKborder.transform.localScale = new Vector3(0.46f,   0.2973761f,   1f);						
		}else if(GlobalVar.RenkouLever == 3){
			GlobalVar.AllowRenkou = 50;
			RKborder.transform.localScale = new Vector3(0.56f,   0.2973761f,   1f);						
		}else if(GlobalVar.RenkouLever == 4){
			GlobalVar.AllowRenkou = 75;
			RKborder.transform.localScale = new Vector3(0.66f,   0.2973761f,   1f);						
		}else if(GlobalVar.RenkouLever == 5){
			GlobalVar.AllowRenkou = 100;
			RKborder.transform.localScale = new Vector3(0.76f,   0.2973761f,   1f);						
		}
		if(GlobalVar.RenkouLever <= 4)
		RKLeverStr.text = "L" + GlobalVar.RenkouLever.ToString();
		else
		RKLeverStr.text = "MAX";
		refreshValue();
		yield return new WaitForSeconds(3f);
		StartCoroutine(YDheart());
	}
	public void getsetValue(){
		
		// Higher levels raise the cap and shorten the tick, and NowMode -1 ticks slightly faster.
		// For example, level 2 outside mode -1 adds 1 every 0.7 s, so it fills 65 in about 45.5 s.
		// Levels outside 1–4 change nothing.
		if(GlobalVar.YinbiLever == 1){
			GlobalVar.AllowYinbi = 30;
			if(GlobalVar.NowMode != -1){
				YDrate = 0.9f;
			}else{
				YDrate = 0.8f;
			}
		}else if(GlobalVar.YinbiLever == 2){
			GlobalVar.AllowYinbi = 65;
			if(GlobalVar.NowMode != -1){
				YDrate = 0.7f;
			}else{
				YDrate = 0.6f;
			}
		}else if(GlobalVar.YinbiLever == 3){
			GlobalVar.AllowYinbi = 100;
			if(GlobalVar.NowMode != -1){
				YDrate = 0.5f;
			}else{
				YDrate = 0.4f;
			}
		}
		else if(GlobalVar.YinbiLever == 4){
			GlobalVar.AllowYinbi = 145;
			if(GlobalVar.NowMode != -1){
				YDrate = 0.3f;
			}else{
				YDrate = 0.25f;
			}
		}
		
		
		if(GlobalVar.YinbiLever <= 3){
			YDLeverStr.text = "L" + GlobalVar.YinbiLever.ToString();
		}else{
			YDLeverStr.text = "MAX";
			YDLeverStr.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		}
		refeshydborder();
	}
	private void refeshydborder(){
		if(GlobalVar.YinbiLever == 1){
			iTween.ScaleTo(YDborder.gameObject,   new Vector3(0.72f, 0.4052478f, 1f),   0.5f);
		}else if(GlobalVar.YinbiLever == 2){
			iTween.ScaleTo(YDborder.gameObject,   new Vector3(0.82f, 0.4052478f, 1f),   0.5f);		
		}else if(GlobalVar.YinbiLever == 3){
			iTween.ScaleTo(YDborder.gameObject,   new Vector3(0.92f, 0.4052478f, 1f),   0.5f);		
		}else if(GlobalVar.YinbiLever == 4){
			iTween.ScaleTo(YDborder.gameObject,   new Vector3(1.02f, 0.4052478f, 1f),   0.5f);		
		}
	}
	/// <summary>
	/// Modes below 2 add one per tick while the count is under the cap and GlobalVar.isable holds;
	/// other modes pin the count at the cap. Each tick starts a new coroutine and then ends, so a
	/// single chain keeps running.
	/// </summary>
	IEnumerator YDheart(){
		if(GlobalVar.NowMode < 2){
			if(GlobalVar.myYinbi < GlobalVar.AllowYinbi && GlobalVar.isable){
				GlobalVar.myYinbi++;
			}
		}else{
			GlobalVar.myYinbi = GlobalVar.AllowYinbi;
		}
		if(GlobalVar.NowMode == 3){
			GlobalVar.myRenkou = 0;
		}
		refreshValue();
		yield return new WaitForSeconds(YDrate);
		StartCoroutine(YDheart());
	}
	public void refreshValue(){
		YDCountStr.text = GlobalVar.myYinbi.ToString();
		RKCountStr.text = GlobalVar.myRenkou.ToString() + "/" + GlobalVar.AllowRenkou.ToString();
		// Width is the fill ratio times 1.032967, so 26 of 65 gives 0.413.
		iTween.ScaleTo(YDBar.gameObject,   new Vector3((float)GlobalVar.myYinbi/(float)GlobalVar.AllowYinbi   *   1.032967f,   0.7f,   1f),   0.5f);
		iTween.ScaleTo(RKBar.gameObject,   new Vector3((float)GlobalVar.myRenkou/(float)GlobalVar.AllowRenkou   *   1f,   0.5f,   1f),   0.5f);
		// At level 4 upBtn keeps its last state. Below level 4, upBtn shows from 80% of the cap,
		// for example 52 of 65.
		if(GlobalVar.YinbiLever != 4){
			if(GlobalVar.myYinbi >= GlobalVar.AllowYinbi * 0.8){
				upBtn.SetActiveRecursively(true);
			}else{
				upBtn.SetActiveRecursively(false);
			}
		}
	}
}
