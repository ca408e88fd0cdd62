/*
 * Sends dobuy with butcount to msg when the button is pressed down.
 */
using UnityEngine;

public class buyBtnScript : MonoBehaviour {
 public GameObject msg; 	
 public int butcount;
	void Start () {
	
	}
	
    void OnPress(bool isDown)
	{
		if(isDown)
		{
		   msg.SendMessage("dobuy",butcount);	
		}
	}
}
