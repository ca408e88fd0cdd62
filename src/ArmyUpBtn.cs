/*
 * On click, instantiates theobj and passes ttpye to its TitArmyUpgrade as initType.
 */
using UnityEngine;

public class ArmyUpBtn : MonoBehaviour {
	public GameObject theobj;
	TitArmyUpgrade trgt;
	public int ttpye;
	void OnClick(){
		GameObject _theobj=(GameObject)Instantiate(theobj);
		trgt=(TitArmyUpgrade)_theobj.GetComponent("TitArmyUpgrade");
		trgt.initType=ttpye;
	}
}
