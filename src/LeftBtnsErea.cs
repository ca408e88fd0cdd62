using UnityEngine;

/// <summary>
/// Its Start and OnEnable are empty.
/// </summary>
public class LeftBtnsErea : MonoBehaviour {

	void Start () {
		
	}
	
	void OnEnable(){
	}
}
