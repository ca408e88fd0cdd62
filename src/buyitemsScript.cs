/*
 * Runs the item-shop screen between troop selection and battle. Four panels slide in from
 * off-screen each time it is enabled, using home positions recorded in Awake. doBack slides them
 * out and returns to backObj's screen through backfrombuy before deactivating. donext slides them
 * out, fades zebg and then starts the battle scene, or in PvP opens two-player matchmaking when
 * the version check passes.
 */
using UnityEngine;
using System.Collections;

public class buyitemsScript : MonoBehaviour {
	public GameObject top,left,foot,right,bg;
	public AlphaST zebg;
	public SelecttroopsScript backObj;
	
	Vector3 topPos,leftPos,footPos,rightPos;
	public UILabel nowW;
	// Use this for initialization
	void Awake () {
		if(Screen.height==640)
		{
			top.transform.position=new Vector3(0,-0.1f ,0);
		}
		topPos=top.transform.position;
		leftPos=left.transform.position;
		footPos=foot.transform.position;
		rightPos=right.transform.position;
		
		if(GlobalVar.NowMode==1)
		{
			nowW.text="Endless mode";
		}
		else if(GlobalVar.NowMode==2)
		{
			nowW.text="Adv Endless mode";
		}
		else if(GlobalVar.NowMode==3)
		{
			nowW.text="Hell Endless mode";
		}
		else if(GlobalVar.NowMode==-1)
		{
			nowW.text="Player VS Player";
		}
		else
		{
			nowW.text="Wave"+GlobalVar.nowWave.ToString();
		}
		// Sets a sleep timeout of 999999 seconds, about eleven and a half days.
		Screen.sleepTimeout=999999;
	}
    public void doin(){
	  top.transform.position=topPos;
		foot.transform.position=footPos;
		left.transform.position=leftPos;
		right.transform.position=rightPos;
		iTween.MoveFrom(top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(foot,iTween.Hash("y",-1.2,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(right,iTween.Hash("x",3,"time",1,"EaseType","easeInOutQuad"));
	}
	void OnEnable(){
		doin();
	}
	
	void doBack(){
		iTween.MoveTo(top,iTween.Hash("y",1.1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(foot,iTween.Hash("y",-1.2,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(right,iTween.Hash("x",3,"time",1,"EaseType","easeInOutQuad"));

		StartCoroutine(dolater(0));
	}
	
	IEnumerator dolater(int flag){
	   if(flag==0)
		{
			yield return new WaitForSeconds(0.5f);
			// backfrombuy slides the troop panels in while this screen's one-second slide-out is
			// still running; the object is turned off only after that slide-out has ended.
			backObj.backfrombuy();
			yield return new WaitForSeconds(0.5f);
			this.gameObject.SetActive(false);
		}
		else
		{
			// Both values are zeroed before leaving for battle or matchmaking.
			GlobalVar.jiesuoBigClass=0;
			GlobalVar.jiesuoSmallClass=0;
			zebg.turnAlpha(0f,1,1);
			yield return new WaitForSeconds(1f);
			if(GlobalVar.NowMode!=-1)
			GameManager.loadsense("battle");
			else
			{
				// Matchmaking opens only when newestVersion is not above nowVersion; otherwise an
				// alert asks the player to download the new version.
				if(GlobalVar.newestVersion<=GlobalVar.nowVersion)
				{
					GameCenterMultiplayerBinding.showMatchmakerWithMinMaxPlayers(2,2);	
				}
				else
				{
					EtceteraBinding.showAlertWithTitleMessageAndButton("Version expired!","New version released, Please download.","Download now!");
				}
			}
		}
	}
	
	void donext(){
		iTween.MoveTo(top,iTween.Hash("y",1.1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(foot,iTween.Hash("y",-1.2,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(right,iTween.Hash("x",3,"time",1,"EaseType","easeInOutQuad"));
	
		StartCoroutine(dolater(1));
	}
}
