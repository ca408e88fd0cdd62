/*
 * Drives the troop-selection screen. On Awake it rebuilds GlobalVar.selectTroopTep from the saved
 * slots An1 to An5, first filling some empty slots with a unit tied to the current wave, and it
 * labels the mode. The top, foot and left panels slide in whenever the screen is enabled or
 * backfrombuy is called, and slide out on doBack or donext. donext writes the edited list back
 * into the An slots in order, saves and activates nextObj, while doBack fades zebg and hands over
 * to backObj after a second.
 */
using UnityEngine;
using System.Collections;

public class SelecttroopsScript : MonoBehaviour {
	public GameObject top,left,foot,bg;
	public AlphaST zebg;
	
	public GameObject backObj,nextObj;
	
	/// <summary>
	/// Home positions are captured once in Awake, and every slide-in resets the panels to them
	/// first.
	/// </summary>
	Vector3 topPos,leftPos,footPos;
	public UILabel nowW;
	// Use this for initialization
	void Awake () {
		// On a 640-pixel-high screen the top panel is moved before its position is recorded, so
		// that adjusted spot becomes its home.
		if(Screen.height==640)
		{
			top.transform.position=new Vector3(0,-0.1f ,0);
		}
		topPos=top.transform.position;
		leftPos=left.transform.position;
		footPos=foot.transform.position;
		// The list is cleared first so that entering the screen again does not append the slots a
		// second time.
		GlobalVar.selectTroopTep.Clear();
		// Example: at wave 4 with An2 empty, a Pikeman is put in An2 and so joins the list below.
		if(GlobalVar.nowWave==4&&GlobalVar.An2==CharecterEnum.None)
		GlobalVar.An2=CharecterEnum.Pikeman;
		if(GlobalVar.nowWave==6&&GlobalVar.An3==CharecterEnum.None)
		GlobalVar.An3=CharecterEnum.Archer;
		if(GlobalVar.nowWave==13&&GlobalVar.An4==CharecterEnum.None)
		GlobalVar.An4=CharecterEnum.Armored_Swordsman;
		if(GlobalVar.nowWave==16&&GlobalVar.An5==CharecterEnum.None)
		GlobalVar.An5=CharecterEnum.Warlock;
		
		if(GlobalVar.An1!=CharecterEnum.None)
		GlobalVar.selectTroopTep.Add(GlobalVar.An1);
		if(GlobalVar.An2!=CharecterEnum.None)
		GlobalVar.selectTroopTep.Add(GlobalVar.An2);
		if(GlobalVar.An3!=CharecterEnum.None)
		GlobalVar.selectTroopTep.Add(GlobalVar.An3);
		if(GlobalVar.An4!=CharecterEnum.None)
		GlobalVar.selectTroopTep.Add(GlobalVar.An4);
		if(GlobalVar.An5!=CharecterEnum.None)
		GlobalVar.selectTroopTep.Add(GlobalVar.An5);
		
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
			// Any mode not listed falls through to here; for example, nowWave 7 reads "Wave7" with
			// no space.
			nowW.text="Wave"+GlobalVar.nowWave.ToString();
		}
	}
	
	void OnEnable(){
		// MoveFrom animates from the given offset back to the current position, so this reset
		// makes each panel end at its home even after an earlier MoveTo left it off-screen.
		top.transform.position=topPos;
		foot.transform.position=footPos;
		left.transform.position=leftPos;
		iTween.MoveFrom(top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(foot,iTween.Hash("y",-1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
		zebg.turnAlpha(1f,0,1);
	}
	
	IEnumerator dolater(int flag){
		if(flag==0)
		{
			yield return new WaitForSeconds(1f);
			backObj.SetActive(true);
			// backObj is activated before this object is deactivated, and deactivating the object
			// also stops its coroutines, so this is the last step.
			this.gameObject.SetActive(false);
		}
	}
	
	public void backfrombuy(){
		Debug.Log("d");
		  top.transform.position=topPos;
		foot.transform.position=footPos;
		left.transform.position=leftPos;
		iTween.MoveFrom(top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(foot,iTween.Hash("y",-1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
	}
	
	void doBack(){
		iTween.MoveTo(top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(foot,iTween.Hash("y",-1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
		zebg.turnAlpha(0f,1,0.5f);
		StartCoroutine(dolater(0));
	}
	
	void donext(){
		
		   // All five slots are cleared first so that a shorter list leaves the unused slots as
		   // None.
		   GlobalVar.An1=CharecterEnum.None;
		 GlobalVar.An2=CharecterEnum.None;
		GlobalVar.An3=CharecterEnum.None;
		GlobalVar.An4=CharecterEnum.None;
	    GlobalVar.An5=CharecterEnum.None;
		// The first N entries land in An1 to AnN. For example, three troops fill An1 to An3 and
		// leave An4 and An5 as None. An empty list leaves every slot as None.
		if(GlobalVar.selectTroopTep.Count==1)
			GlobalVar.An1=GlobalVar.selectTroopTep[0];
		else
		if(GlobalVar.selectTroopTep.Count==2)
		{   
		   GlobalVar.An1=GlobalVar.selectTroopTep[0];
		 GlobalVar.An2=GlobalVar.selectTroopTep[1];}
		   else
		if(GlobalVar.selectTroopTep.Count==3)
		{
		   GlobalVar.An1=GlobalVar.selectTroopTep[0];
		 GlobalVar.An2=GlobalVar.selectTroopTep[1];
		GlobalVar.An3=GlobalVar.selectTroopTep[2];
		}
			if(GlobalVar.selectTroopTep.Count==4)
		{
		   GlobalVar.An1=GlobalVar.selectTroopTep[0];
		 GlobalVar.An2=GlobalVar.selectTroopTep[1];
		GlobalVar.An3=GlobalVar.selectTroopTep[2];
	    GlobalVar.An4=GlobalVar.selectTroopTep[3];}
		 else
		 if(GlobalVar.selectTroopTep.Count==5)
		{
		   GlobalVar.An1=GlobalVar.selectTroopTep[0];
		 GlobalVar.An2=GlobalVar.selectTroopTep[1];
		GlobalVar.An3=GlobalVar.selectTroopTep[2];
	    GlobalVar.An4=GlobalVar.selectTroopTep[3];
	    GlobalVar.An5=GlobalVar.selectTroopTep[4];}
		GameManager.saveslot();
		
		iTween.MoveTo(top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(foot,iTween.Hash("y",-1,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveTo(left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
		
		nextObj.SetActive(true);
	}
}
