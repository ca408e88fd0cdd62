/*
 * A next button that sends donext to msg when pressed. With flag 0 it always sends. With flag 1 it
 * sends only when GlobalVar.selectTroopTep has entries; that is re-checked every 0.5 s while
 * enabled, and turnable shows the state.
 */
using UnityEngine;
using System.Collections;

public class nextBtnScript : MonoBehaviour {
	public UISlicedSprite bg;
	public GameObject msg;
	public int flag;
	
	private bool cannext;
	public UIButtonColor UIButtonColorObj;
	// Use this for initialization
	void Start () {
		bg.spriteName = GlobalVar.gLanguageStr("nextBtn");
			
			if(flag == 1){
			checkselected();
			}
	}
	void OnEnable(){
			if(flag == 1){
					checkselected();
					StartCoroutine(refreshValue());
			}
	}
	/// <summary>
	/// Unity stops this loop when the object is disabled, and OnEnable starts it again.
	/// </summary>
	IEnumerator refreshValue(){
			checkselected();
			yield return new WaitForSeconds(0.5f);
			StartCoroutine(refreshValue());
	}
	private void checkselected(){
			if(GlobalVar.selectTroopTep.Count > 0){
					cannext = true;
			}else{
					cannext = false;
			}
			UIButtonColorObj.turnable(cannext);
			
	}
	void OnPress(bool isDown){
			if(isDown){
					if(flag == 0){
							msg.SendMessage("donext");
					}else if(flag == 1 && cannext){
							msg.SendMessage("donext");
					}
			}
	}
}
