/*
 * On click, sends doBack to msg, for example to close Opt.
 */
using UnityEngine;

public class closeBtn : MonoBehaviour {

public GameObject msg;

void Start(){
	
}

void OnClick()
{
	msg.SendMessage("doBack");
}

}
