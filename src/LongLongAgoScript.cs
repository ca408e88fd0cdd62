/*
 * Plays a four-panel intro and then loads the battle. Start picks each panel's sprite by language
 * and makes all four transparent, then dodonghua runs the panels one after another. Each panel
 * plays a sound, grows from 0.6 scale while fading in, holds while growing to 1.2, then grows to 2
 * while fading out. The fades are iTween ValueTo calls whose onUpdate calls the HPBar0TweenN
 * methods by name, so those names must stay as they are.
 */
using UnityEngine;
using System.Collections;

public class LongLongAgoScript : MonoBehaviour {

public tk2dSprite longlong1;
public tk2dSprite longlong2;
public tk2dSprite longlong3;
public tk2dSprite longlong4;


		/// <summary>
		/// Chinese uses sprite ids 1, 3, 5 and 6, and the other languages use 0, 2, 4 and 7, all
		/// from the same sprite collection.
		/// </summary>
		void Start () {
			if(GlobalVar.language==Language.Chinese)
	    	{
				longlong1.spriteId=1;
				longlong2.spriteId=3;
				longlong3.spriteId=5;
				longlong4.spriteId=6;
	    	}
	    	else
			{
				longlong1.spriteId=0;
				longlong2.spriteId=2;
				longlong3.spriteId=4;
				longlong4.spriteId=7;
			}
			// Alpha starts at 0 so that no panel shows before its fade-in.
			longlong1.color=new Color(1f,1f,1f,0f);
			longlong2.color=new Color(1f,1f,1f,0f);
			longlong3.color=new Color(1f,1f,1f,0f);
			longlong4.color=new Color(1f,1f,1f,0f);
			StartCoroutine(dodonghua());
		}
		
		/// <summary>
		/// Total run: a 2 s lead, 2.5 s each for panels 1, 3 and 4, 3.5 s for panel 2, then 2 s
		/// after the closing sound, giving 15 s before the scene change.
		/// </summary>
		IEnumerator dodonghua(){
		yield return new WaitForSeconds(2f);
		NGUITools.PlaySound(GlobalVar.BianFuIn);		
		// ScaleFrom starts the sprite at 0.6 and animates it back to its scene scale.
		iTween.ScaleFrom(longlong1.gameObject,iTween.Hash("x", 0.6, "y", 0.6,"time",1f, "EaseType", "linear"));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",1f,"onUpdate","HPBar0Tween1","EaseType", "linear"));
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(longlong1.gameObject,iTween.Hash("x", 1.2, "y", 1.2,"time",1f, "EaseType", "linear"));
		yield return new WaitForSeconds(1f);
		// The coroutine waits only 0.5 s after this 1 s tween, so the next panel starts while this
		// one is still growing, though already faded out.
		iTween.ScaleTo(longlong1.gameObject,iTween.Hash("x", 2, "y", 2,"time",1f, "EaseType", "linear"));
		// This fade-out has no ease type, so it uses iTween's default easing rather than linear.
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"time",0.5f,"onUpdate","HPBar0Tween1"));
		yield return new WaitForSeconds(0.5f);
		NGUITools.PlaySound(GlobalVar.BianFuIn);	
		iTween.ScaleFrom(longlong2.gameObject,iTween.Hash("x", 0.6, "y", 0.6,"time",1f, "EaseType", "linear"));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",1f,"onUpdate","HPBar0Tween2","EaseType", "linear"));
		yield return new WaitForSeconds(1f);
		// The second panel holds for 2 s instead of 1 s.
		iTween.ScaleTo(longlong2.gameObject,iTween.Hash("x", 1.2, "y", 1.2,"time",2f, "EaseType", "linear"));
		yield return new WaitForSeconds(2f);
		iTween.ScaleTo(longlong2.gameObject,iTween.Hash("x", 2, "y", 2,"time",1f, "EaseType", "linear"));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"time",0.5f,"onUpdate","HPBar0Tween2"));
		yield return new WaitForSeconds(0.5f);
		NGUITools.PlaySound(GlobalVar.BianFuIn);	
		iTween.ScaleFrom(longlong3.gameObject,iTween.Hash("x", 0.6, "y", 0.6,"time",1f, "EaseType", "linear"));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",1f,"onUpdate","HPBar0Tween3","EaseType", "linear"));
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(longlong3.gameObject,iTween.Hash("x", 1.2, "y", 1.2,"time",1f, "EaseType", "linear"));
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(longlong3.gameObject,iTween.Hash("x", 2, "y", 2,"time",1f, "EaseType", "linear"));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"time",0.5f,"onUpdate","HPBar0Tween3"));
		yield return new WaitForSeconds(0.5f);
		NGUITools.PlaySound(GlobalVar.BianFuIn);	
		iTween.ScaleFrom(longlong4.gameObject,iTween.Hash("x", 0.6, "y", 0.6,"time",1f, "EaseType", "linear"));
		iTween.ValueTo(gameObject,iTween.Hash("from",0,"to",1,"time",1f,"onUpdate","HPBar0Tween4","EaseType", "linear"));
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(longlong4.gameObject,iTween.Hash("x", 1.2, "y", 1.2,"time",1f, "EaseType", "linear"));
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(longlong4.gameObject,iTween.Hash("x", 2, "y", 2,"time",1f, "EaseType", "linear"));
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",0,"time",0.5f,"onUpdate","HPBar0Tween4"));
		yield return new WaitForSeconds(0.5f);
		NGUITools.PlaySound(GlobalVar.BianFuOut);	
		yield return new WaitForSeconds(2f);
		// turnSense tells the loading scene which scene to go to next.
		GlobalVar.turnSense="battle";
		Application.LoadLevel("loading");
		}
		
		/// <summary>
		/// iTween passes the tweened value from 0 to 1 here, and it is used as the sprite's alpha.
		/// </summary>
		void HPBar0Tween1(float val)
		{
			longlong1.color=new Color(1f,1f,1f,val);
		}
		void HPBar0Tween2(float val)
		{
			longlong2.color=new Color(1f,1f,1f,val);
		}
		void HPBar0Tween3(float val)
		{
			longlong3.color=new Color(1f,1f,1f,val);
		}
		void HPBar0Tween4(float val)
		{
			longlong4.color=new Color(1f,1f,1f,val);
		}
}
