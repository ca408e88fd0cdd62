/*
 * On click, instantiates theobj and hands ttpye to its TitCastleUpgrade as initType.
 */
using UnityEngine;

public class CastleUpBtn : MonoBehaviour {
	public GameObject theobj;
	TitCastleUpgrade trgt;
	public int ttpye;
	void OnClick(){
		GameObject _theobj=(GameObject)Instantiate(theobj);
		trgt=(TitCastleUpgrade)_theobj.GetComponent("TitCastleUpgrade");
		trgt.initType=ttpye;
	}
}
