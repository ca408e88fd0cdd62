/*
 * Refills the magic value once a second and tweens Bar1's fill toward myMagicValue over
 * AllMagicValue in 0.5 s.
 */
using UnityEngine;
using System.Collections;

public class magTiaoScript : MonoBehaviour {
	public UISprite Bar;
	public UIFilledSprite Bar1;
	// Use this for initialization
	void Start () {
			StartCoroutine(refreshBar());
	}
	public IEnumerator refreshBar(){
			yield return new WaitForSeconds(1);
			
			// The sum is capped: a value of 90 plus 15 with a maximum of 100 gives 100, not 105.
			if(GlobalVar.myMagicValue + GlobalVar.MagicAdd <= GlobalVar.AllMagicValue)
					GlobalVar.myMagicValue += GlobalVar.MagicAdd;
			else
					GlobalVar.myMagicValue = GlobalVar.AllMagicValue;
			
			if(Screen.width == 960 || Screen.width == 1136){
					iTween.ValueTo(gameObject,   iTween.Hash("from",   Bar1.fillAmount,   "to",   GlobalVar.myMagicValue/GlobalVar.AllMagicValue,   "time",   0.5f,   "onUpdate",   "HPBar0Tween"));
			}else{
					iTween.ValueTo(gameObject,   iTween.Hash("from",   Bar1.fillAmount,   "to",   GlobalVar.myMagicValue/GlobalVar.AllMagicValue,   "time",   0.5f,   "onUpdate",   "HPBar0Tween"));
			}
			// Each pass starts a new coroutine and then ends, so a single refresh chain runs.
			StartCoroutine(refreshBar());
	}
	private void HPBar0Tween(float val) {
			Bar1.fillAmount = val;
	}
	
}
