/*
 * Starts a game mode from a menu click: it shows the loading overlay, sets GlobalVar.NowMode and
 * picks the next scene by flg, but it first checks the version for mode -1.
 */
using UnityEngine;

public class ClassicBtn : MonoBehaviour {

public loading lod;
public int flg;

void OnClick()
{
	lod.gameObject.SetActive(true);
	// Any flg other than -1 picks mode 0: from wave 3 on it goes to the upgrade scene, and before
	// that straight to battle.
	if (flg!=-1)
	{
		GlobalVar.NowMode=0;
		if (GlobalVar.nowWave>2)
			lod.show("upgrade");
		else
			lod.show("battle");
	}
	else
	{
		if (GlobalVar.newestVersion<=GlobalVar.nowVersion)
		{
			// Both branches go to upgrade in mode -1; sign-in is only started when needed.
			if (Social.localUser.authenticated)
			{
				GlobalVar.NowMode=-1;
				lod.show("upgrade");
			}
			else{
				GlobalVar.NowMode=-1;
				lod.show("upgrade");
				Social.localUser.Authenticate(PvP.ProcessAuthentication1);	
			}
			
		}else{
			EtceteraBinding.showAlertWithTitleMessageAndButton("Version expired!","New version released, Please download.","Download now!");
		}
	}
}

}
