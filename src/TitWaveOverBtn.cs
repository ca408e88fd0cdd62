/*
 * Forwards a click to msg as a donext message.
 */
using UnityEngine;

public class TitWaveOverBtn : MonoBehaviour {
	public GameObject msg;
	void OnClick(){
		msg.SendMessage("donext");
	}
}
