/*
 * On click, spawns a copy of theobj and passes ttpye to its TitItemUpgrade as initType.
 */
using UnityEngine;

public class ItemUpBtn : MonoBehaviour
{
	
	public GameObject theobj;
	TitItemUpgrade trgt;
	public int ttpye = 0;
	void OnClick ()
	{
		
		GameObject cc = (GameObject)Instantiate (theobj);
		trgt = (TitItemUpgrade)cc.GetComponent ("TitItemUpgrade");
		trgt.initType = ttpye;
	}
}
