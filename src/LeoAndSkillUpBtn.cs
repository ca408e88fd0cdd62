/*
 * On click, spawns a copy of theobj and hands ttpye to its TitLeoAndSkillUpgrade as initType.
 */
using UnityEngine;

public class LeoAndSkillUpBtn : MonoBehaviour
{

	public GameObject theobj;
	TitLeoAndSkillUpgrade trgt;
	public int ttpye = 0;
	void Start ()
	{
	}
	
	void OnClick ()
	{
		GameObject cc = (GameObject)Instantiate (theobj);
		trgt = (TitLeoAndSkillUpgrade)cc.GetComponent ("TitLeoAndSkillUpgrade");
		trgt.initType = ttpye;
	}
}
