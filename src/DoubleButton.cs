using UnityEngine;

public class DoubleButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
		
		// Opens the same shop prefab, kept in GlobalVar.shopObj for billing's answer.
		GlobalVar.shopObj = (GameObject)Instantiate(Resources.Load("UI/ShopPanl"));
		
	}
	
}
