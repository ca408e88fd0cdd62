/*
 * Awake sets bg to the localized upgradeBtn sprite, or to buyItems when flag is 1. A null bg is
 * skipped.
 */
using UnityEngine;

public class UpGBtnScript : MonoBehaviour {
	public UISlicedSprite bg;

	public int flag;
	
	void Awake(){
		if (bg != null) {
			if(flag!=1){
				bg.spriteName=GlobalVar.gLanguageStr("upgradeBtn");
				}else{
					bg.spriteName=GlobalVar.gLanguageStr("buyItems");
				}
			}
		}
}
