using UnityEngine;

/// <summary>
/// Panel telling that an endless mode is still locked (thetype 0, 1, 2 for modes 1, 2, 3). It
/// opens nothing: a mode opens by holding out 10 minutes in the one before it.
/// </summary>
public class Unlock : MonoBehaviour {
	UICamera basewin;
	UICamera secwin;
	public GameObject pn;
	public UILabel txt;
	public int thetype;
	
	void Awake(){
		if(!GlobalVar.forpad){
			UIRoot rt=(UIRoot)gameObject.GetComponent("UIRoot");
			rt.automatic=true;
		}
	}
	
	void Start(){
		// Input on the cameras behind is blocked while the panel is open and given back in
		// Behitdone.
		if(GameObject.Find("BaseCamera")!=null){
			basewin=(UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
			basewin.enabled=false;
		}
		if(GameObject.Find("SecCamera")!=null){
			secwin=(UICamera)GameObject.Find("SecCamera").GetComponent("UICamera");
			secwin.enabled=false;
		}
		iTween.ScaleFrom(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));
		
		// thetype is set right after Instantiate, so it is read here and not in Awake.
		if(thetype==0){
			txt.text="Endless mode is locked.";
		}else if(thetype==1){
			txt.text="Adv Endless mode is locked.\nHold out 10 minutes in Endless mode to unlock it.";
		}else{
			txt.text="Hell Endless mode is locked.\nHold out 10 minutes in Adv Endless mode to unlock it.";
		}
	}
	
	void doBack(){
		closeTit();
	}
	
	void closeTit(){
		iTween.ScaleTo(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo","onComplete","Behitdone","onCompleteTarget",gameObject));
	}
	
	void Behitdone(){
		if(secwin!=null){
			secwin.enabled=true;
		}
		if(basewin!=null){
			basewin.enabled=true;
		}
		Destroy(gameObject,0.5f);
	}
}
