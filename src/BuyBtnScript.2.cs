/*
 * On click, calls dobuy on msg with this button's flag string.
 */
using UnityEngine;

public class BuyBtnScript : MonoBehaviour {

public GameObject msg;
public string flag;

void Start(){
	
}

void OnClick()
{
	msg.SendMessage("dobuy",flag);
}

}
