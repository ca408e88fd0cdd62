using UnityEngine;

/// <summary>
/// Its Start and OnEnable are empty.
/// </summary>
public class LeftBtnsErea : MonoBehaviour {

	void Start () {
		
	}
	
	void OnEnable(){
	}
	// A tab button of the upgrade screen: its part number goes to upgradeRightScript.changPart.
	public GameObject msg;
	public int flag;
	void OnPress(bool isDown){
		if(isDown){
			msg.SendMessage("changPart",flag);
		}
	}
}
