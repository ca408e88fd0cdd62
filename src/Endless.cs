/*
 * Opens one of three extra modes from a menu button, or shows an unlock prompt when that mode is
 * still locked.
 */
using UnityEngine;

public class Endless : MonoBehaviour {

public loading lod;
Unlock unl;
public GameObject unlock;
public int ty;


void OnClick()
{
	// The loading overlay is shown before the check, so it is also active when the unlock prompt
	// appears.
	lod.gameObject.SetActive(true);
	// Each ty maps to NowMode ty+1 if unlockMode > ty. For example, with unlockMode 1 and ty 1 the
	// test 1 > 1 fails, so an Unlock prompt with thetype 1 is made.
	if (ty==0)
	{
		if (GlobalVar.unlockMode>0){
			GlobalVar.NowMode=1;
			lod.show("upgrade");
		}
		else{
		unl=(Unlock)((GameObject)Instantiate(unlock)).GetComponent("Unlock");
		unl.thetype=0;
		}
	}
	else if (ty==1)
	{
		if (GlobalVar.unlockMode>1){
			GlobalVar.NowMode=2;
			lod.show("upgrade");
		}
		else{
		unl=(Unlock)((GameObject)Instantiate(unlock)).GetComponent("Unlock");
		unl.thetype=1;
		}
	}
	else
	{
		// Any ty other than 0 or 1 lands here.
		if (GlobalVar.unlockMode>2){
			GlobalVar.NowMode=3;
			lod.show("upgrade");
		}
		else{
		unl=(Unlock)((GameObject)Instantiate(unlock)).GetComponent("Unlock");
		unl.thetype=2;
		}
	}
}

}
