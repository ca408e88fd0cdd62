using UnityEngine;

public class ResetGame : MonoBehaviour {

void Start () {

}

void OnClick()
{
	// This only asks for confirmation; nothing is reset in this method.
	EtceteraAndroid.showAlert("Attention! Reset Game!","Tap 'Yes' current game will be reset! \n\r Are you sure?","Yes!","No");
}

}
