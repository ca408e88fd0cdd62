/*
 * Runs an in-game dialog whose buttons resume, restart or quit. Opening it blocks BaseCamera
 * input, saves the game, tweens the dialog in and shows ads. Each choice sets Time.timeScale back
 * to 1, clears GlobalVar.iszhanting and closes the dialog, which hides ads, tweens out, then
 * restores input and destroys itself.
 */
using UnityEngine;

public class TitzantingScript : MonoBehaviour {
	public GameObject pn;
	UICamera basewin;
	public loading _loading;
	void Awake(){
		GetComponent<UIRoot>().automatic = true;
	}
	void Start(){
		if(GameObject.Find("BaseCamera")!=null){
			basewin=(UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
			basewin.enabled=false;
		}
		mainScript main=(mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
		_loading=main.loading;
		GameManager.saveslot();
		iTween.ScaleFrom(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));
		GlobalVar.showads();
	}
	void closeTit(){
		GlobalVar.closeads();
		iTween.ScaleTo(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo","onComplete","Behitdone","onCompleteTarget",gameObject));
	}
	void Behitdone(){
		if(basewin!=null){
			basewin.enabled=true;
		}
		Destroy(gameObject);
	}
	void goon(){
		Time.timeScale=1;
		GlobalVar.iszhanting=false;
		closeTit();
	}
	void restart(){
		Time.timeScale=1;
		GlobalVar.iszhanting=false;
		closeTit();
		// Reloads the current scene through the loading object taken from Main Camera in Start.
		_loading.show(Application.loadedLevelName);
	}
	void quit(){
		Time.timeScale=1;
		GlobalVar.iszhanting=false;
		closeTit();
		_loading.show("index");
	}
}
