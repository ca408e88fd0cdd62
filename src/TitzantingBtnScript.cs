/*
 * On press down, sends goon to msg for flag G, restart for R, and quit for any other value.
 */
using UnityEngine;

public class TitzantingBtnScript : MonoBehaviour {
	public string flag;
	public GameObject msg;
	// Use this for initialization
	void Start () {
	
	}
	void OnPress(bool isDown){
		if(isDown){
			if(flag=="G"){
				msg.SendMessage("goon");
			}else if(flag=="R"){
				msg.SendMessage("restart");
			}else{
				msg.SendMessage("quit");
			}
		}
	}
}
