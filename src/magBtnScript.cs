/*
 * A skill button with a cooldown. doleng shrinks the button briefly, locks it and drains ze's fill
 * from 1 to 0 over the skill's lengTime; vodone then unlocks it with a small pop. Start runs
 * doleng, so the button begins in cooldown. On release, an unlocked press sets the hero's h to 20
 * or 21, starts doHeroMagic for any skill other than WildAttack, and restarts the cooldown.
 */
using UnityEngine;
using System.Collections;

public class magBtnScript : MonoBehaviour {
	
	public MagicEnum Magname;
	public UIFilledSprite ze;
	public CharecterBaseScript heroBase;
	public HEROScript heroScript;
	private float lengtime;	
	private bool isable;
	private float orginsc;
	// Use this for initialization
	void Start () {
		
		isable = false;
		ze.fillAmount = 1;
		// Only WildAttack and MagicArrow set lengtime; any other skill keeps 0.
		if(Magname == MagicEnum.WildAttack){		
			lengtime = MagicManager.WildAttack.lengTime;
		}else if(Magname == MagicEnum.MagicArrow){
			lengtime = MagicManager.MagicArrow.lengTime;
		}
		orginsc = transform.localScale.x;
		doleng();
	}
	
	private void doleng(){
		iTween.ScaleTo(gameObject,   iTween.Hash("x",   0.45f,   "y",   0.45f,   "time",   0.1f,   "EaseType",   "linear",   "onComplete",   "ScaleTodone"));
		isable = false;
		iTween.ValueTo(gameObject,   iTween.Hash("from",   1,   "to",   0,   "time",   lengtime,   "onUpdate",   "HPBar0Tween",   "onComplete",   "vodone"));
	}
	
	private void vodone()
	{
		isable = true;
		iTween.ScaleTo(gameObject,   iTween.Hash("x",   orginsc + 0.05f,   "y",   orginsc + 0.05f,   "time",   0.1f,   "EaseType",   "linear",   "onComplete",   "ScaleTodone"));
	}
	private void ScaleTodone(){
		iTween.ScaleTo(gameObject,   iTween.Hash("x",   orginsc,   "y",   orginsc,   "time",   0.1f,   "EaseType",   "linear"));
	}
	private void HPBar0Tween(float val) {
		ze.fillAmount = val;
	}

	IEnumerator OnPress(bool isDown){
		if(isDown && isable && GlobalVar.isable){
			heroBase.h = 0;
		}
		if(!isDown && isable && GlobalVar.isable){
			heroBase.transform.localScale           = new Vector3(1f,1f,1f);
			if(Magname == MagicEnum.WildAttack){
				heroBase.h = 20;
			}else{
				heroBase.h = 21;
				StartCoroutine(heroScript.doHeroMagic(Magname));
			}
			doleng();
			// ishitBtn stays true for 0.8 s after a successful release.
			GlobalVar.ishitBtn = true;
			yield return new WaitForSeconds(0.8f);
			GlobalVar.ishitBtn = false;
		}
	}
}
