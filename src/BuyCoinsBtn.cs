/*
 * Sets the button background to the sprite that GlobalVar.gLanguageStr returns for "BuyCoinsA",
 * and opens the shop prefab on click.
 */
using UnityEngine ;
using System.Security.Cryptography ;

//引流用
public class BuyCoinsBtn : MonoBehaviour {
	
	public UISlicedSprite bg;
	
	// Use this for initialization
	void Start () {
		bg.spriteName  = GlobalVar.gLanguageStr("BuyCoinsA");
	}
	
	void OnDestroy(){
		
	}
	
	void OnClick () {
		
		GlobalVar.shopObj = (GameObject)Instantiate(Resources.Load("UI/ShopPanl"));
		
	}
	
}
