using UnityEngine;

public class DoubleButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
		
		// Opens the same shop prefab, but keeps no reference to the new instance.
		Instantiate(Resources.Load("UI/ShopPanl"));
		
	}
	
}
