/*
 * Localizes the back button's background and, on press down, sends doBack to meg, with no error if
 * meg has no such method.
 */
using UnityEngine;

public class BackBtn : MonoBehaviour {
	public GameObject meg;
	public UISlicedSprite txtbg;
	// Use this for initialization
	void Start () {
		if(txtbg!=null){
			txtbg.spriteName=GlobalVar.gLanguageStr("BackBtn");
		}
	}
	void OnPress(bool isDown){
		if(isDown){
			meg.SendMessage("doBack",SendMessageOptions.DontRequireReceiver);
		}
	}
}
