/*
 * Runs the gold shop panel: opening it turns off input on BaseCamera and SecCamera, tweens the
 * panel in, may close ads and starts in-app billing. dobuy and restore start a purchase or a
 * restore and show a loading overlay, while isable blocks further requests and Back until quxiao
 * or a close runs. The static deal applies a bought product to GlobalVar and saves; thankyou shows
 * a message and closes the panel, which turns camera input back on before destroying itself.
 */
using UnityEngine;
using System.Collections;

public class ShopPanlScript : MonoBehaviour {
	UICamera basewin;
	UICamera secwin;
	public GameObject pn;
	public UISprite loadingbg;
	public UILabel loadingText;
	UIPanel uip;
	/// <summary>
	/// False while a purchase or restore is pending.
	/// </summary>
	bool isable=true;
	void Awake(){
		if(!GlobalVar.forpad){
			UIRoot uiroot = GetComponent<UIRoot>();
			uiroot.automatic = true;
		}
	}
	// Use this for initialization
	void Start () {
		uip=GetComponent<UIPanel>();
		loadingbg.color=new Color(1,1,1,0);
		loadingText.gameObject.SetActive(false);
		isable=true;
		if(GameObject.Find("BaseCamera")!=null){
			basewin=(UICamera)GameObject.Find("BaseCamera").GetComponent("UICamera");
			basewin.enabled=false;
		}
		if(GameObject.Find("SecCamera")!=null){
			secwin=(UICamera)GameObject.Find("SecCamera").GetComponent("UICamera");
			secwin.enabled=false;
		}
		iTween.ScaleFrom(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo"));
		if(GlobalVar.showadv==1||GlobalVar.showadv==-1){
			GlobalVar.closeads();
		}
		
		AndroidPurchases.StartInAppBilling();
	}
	void dobuy(string flag){
		if(isable){
			isable=false;
			GlobalVar.isrestore=false;
			loadingbg.color=new Color(1,1,1,0.8f);
			loadingText.gameObject.SetActive(true);
			if(GlobalVar.forpad){
				AndroidPurchases.PurchaseItem(flag);
			}else{
			// Outside the pad build the product id gets an f prefix, so 50000 becomes f50000.
			AndroidPurchases.PurchaseItem("f"+flag);
			}
		}
	}
	void PurchaseItem(string productID){
		Debug.Log("ANDROID - PurchaseItem");
		AndroidJavaClass plugin = new AndroidJavaClass("com.platoevolved.inappbilling.UnityAndroidInterface");
		plugin.CallStatic("PurchaseItem", new string[] {productID});
	}
	//恢复购买
	void restore(){
		if(isable){
			isable=false;
			GlobalVar.isrestore=true;
			loadingbg.color=new Color(1,1,1,0.8f);
			loadingText.gameObject.SetActive(true);
			AndroidPurchases.RestorePurchases();
		}
	}
	void quxiao(){
		isable=true;
		loadingbg.color=new Color(1,1,1,0);
		loadingText.gameObject.SetActive(false);
		closeTit();
	}
	public static void deal(string productIdentifier){
		if(GlobalVar.isFree){
			// TrimStart removes every leading f, so f50000 matches 50000 below.
			productIdentifier=productIdentifier.TrimStart('f');
		}
		if(productIdentifier=="20000"){
			GlobalVar.myGold+=20000;
		}else if(productIdentifier=="50000"){
			GlobalVar.myGold+=50000;
		}else if(productIdentifier=="250000"){
			GlobalVar.myGold+=250000;
		}else if(productIdentifier=="1200000"){
			GlobalVar.myGold+=1200000;
		}else if(productIdentifier=="Double"){
			GlobalVar.isDouble=1;
		}else if(productIdentifier=="Infinity"){
			GlobalVar.Infinity=1;
		}
		// Reached for any id, including one that matches no branch, and the new state is saved
		// right away.
		GlobalVar.showadv=0;
		GameManager.saveslot();
	}
	void thankyou(){
		StartCoroutine(dealdone());
	}
	public IEnumerator dealdone(){
		loadingText.text="Thank you!";
		NGUITools.PlaySound(GlobalVar.selectok);
		yield return new WaitForSeconds(2);
		closeTit();
	}
	void doBack(){
		if(isable){
		closeTit();
		}
	}
	void closeTit(){
		// When the shrink tween ends, Behitdone is called on this object.
		iTween.ScaleTo(pn.gameObject,iTween.Hash("x",0,"y",0,"time",0.6,"EaseType","easeInOutExpo","onComplete","Behitdone","onCompleteTarget",gameObject));
	}
	void Behitdone(){
		if(secwin!=null){
			secwin.enabled=true;
		}
		if(basewin!=null){
			basewin.enabled=true;
		}
		// The object is destroyed half a second later, after camera input is back on.
		Destroy(gameObject,0.5f);
	}
}
