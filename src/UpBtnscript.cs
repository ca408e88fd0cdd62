/*
 * Pulses the button between two scales every 0.05 s; a click can raise YinbiLever in exchange for
 * 80% of AllowYinbi, then refreshes ydsc.
 */
using UnityEngine;

public class UpBtnScript : MonoBehaviour {
	public UISlicedSprite bg;
	public YDandRKScript ydsc;
	void OnEnable(){
		shsnsuo();
	}
	void shsnsuo(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.005345798,"y",0.009146357,"time",0.05f,"EaseType","linear","onComplete","Todone"));
	}
	void Todone(){
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.005145798,"y",0.008746357,"time",0.05f,"EaseType","linear","onComplete","shsnsuo"));
	}
	void OnClick(){
		// Only levels 3 and below can be raised. For example, AllowYinbi 1001 costs 800.8, and
		// myYinbi 900 becomes (int)99.2 = 99; getsetValue runs whether or not the upgrade happens.
		if(GlobalVar.YinbiLever<=3&&GlobalVar.myYinbi>=GlobalVar.AllowYinbi*0.8f){
			GlobalVar.myYinbi=(int)(GlobalVar.myYinbi-GlobalVar.AllowYinbi*0.8f);
			GlobalVar.YinbiLever++;
			gameObject.SetActiveRecursively(false);
		}
		ydsc.getsetValue();
	}
}
