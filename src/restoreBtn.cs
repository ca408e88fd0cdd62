/*
 * On click, sends a restore message to the msg object.
 */
using UnityEngine;

public class restoreBtn : MonoBehaviour {

public GameObject msg;

void Start(){
	
}

void OnClick()
{
	msg.SendMessage("restore");
}

}
