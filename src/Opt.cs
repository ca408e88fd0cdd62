/*
 * Runs a popup options panel: while the panel is open, the base UI camera is turned off so the
 * screen behind ignores input.
 */
using UnityEngine;

public class Opt : MonoBehaviour {
private UICamera basewin;
public GameObject pn;
	void Awake()
	{
		if (GlobalVar.forpad==false){
			// On non-pad devices, the UIRoot scales itself automatically.
			UIRoot rt=(UIRoot) gameObject.GetComponent("UIRoot");
			rt.automatic=true;
		}
	}
	void Start () {
				if (GameObject.Find("BaseCamera")!=null)
				{
					// basewin stays null if no BaseCamera exists, and Behitdone checks for that.
					basewin=(UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
					basewin.enabled=false;
					
				}
				iTween.ScaleFrom(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));
	}
	
	
	/// <summary>
	/// doBack is called by a SendMessage from closeBtn.
	/// </summary>
	void doBack()
	{
		
		closeTit();
	}
	
	void closeTit()
	{
				
				// Behitdone runs only once the shrink ends, so input comes back after the panel is
				// gone.
				iTween.ScaleTo(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo","onComplete","Behitdone","onCompleteTarget",gameObject));
	}
	
	void Behitdone()
	{
		if (basewin!=null)
			basewin.enabled=true;
		Destroy(gameObject,0.5f);
	}
	

}
