/*
 * Runs the upgrade screen's enter and leave animations. Awake records each panel's home position.
 * OnEnable snaps the panels home, slides them in from off-screen offsets and allows clicks after
 * 1.1 s. donext and doBack accept one click, reset the right panel through preDisable and slide
 * the panels out. dolater then either switches to nextObj and disables this screen, or loads the
 * index scene.
 */
using UnityEngine;
using System.Collections;

public class upgradeMainScript : MonoBehaviour {

	public GameObject Left;
	public GameObject Right;
	public GameObject Foot;
	public GameObject Top;
	public GameObject leoCP;
	public UIScrollBar leoscr;
	public UIScrollBar armscr;
	public UIScrollBar casscr;
	public UIScrollBar itmscr;
	public UISprite bg;
	public UILabel nowWave;
	public AlphaST zebg;
	public Camera maincam;
	
	public GameObject nextObj;
	
	private upgradeRightScript rt;
	public AlphaST f1;
	public AlphaST f2;
	private Vector3 topPos;
	private Vector3 leftPos;
	private Vector3 footPos;
	private Vector3 rightPos;
	private Vector3 leoPos;
	public GameObject bigClass1;
	public GameObject bigClass2;
	public GameObject bigClass3;
	private bool canclick;
	void Awake () {
		rt = (upgradeRightScript)Right.GetComponent("upgradeRightScript");
		if(GlobalVar.NowMode == 1){
			// NowMode 1, 2, 3 and -1 get fixed titles; any other mode shows the wave, so nowWave 5
			// gives Wave5.
			nowWave.text = "Endless mode";
		}else if(GlobalVar.NowMode == 2){
			nowWave.text = "Adv Endless mode";
		}else if(GlobalVar.NowMode == 3){
			nowWave.text = "Hell Endless mode";
		}else if(GlobalVar.NowMode == -1){
			nowWave.text = "Player VS Player";
		}else{
			nowWave.text = "Wave" + GlobalVar.nowWave;
		}
		
		if(Screen.height == 640){
			maincam.orthographicSize = 0.91f;
			Top.transform.position = new Vector3(0f, -0.1f, 0f);
		}
		// Homes are taken after the 640-pixel adjustment, so that adjusted layout is the one
		// restored.
		topPos = Top.transform.position;
		leftPos = Left.transform.position;
		footPos = Foot.transform.position;
		rightPos = Right.transform.position;
		leoPos = leoCP.transform.position;
		canclick = false;
		bigClass1.SetActive(false);
		bigClass2.SetActive(false);
		bigClass3.SetActive(false);
	}
	void OnEnable (){
		checkBigClass();
		canclick = false;
		// Leaving moves the panels to the same offsets that MoveFrom starts from. Without this
		// reset, a second entry would slide from offset to offset.
		Top.transform.position = topPos;
		Left.transform.position = leftPos;
		Foot.transform.position = footPos;
		Right.transform.position = rightPos;
		leoCP.transform.position = leoPos;
		iTween.MoveFrom(Top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
		// Foot takes 2 s, so clicks reopen at 1.1 s while it is still moving.
		iTween.MoveFrom(Foot,iTween.Hash("y",-1,"time",2,"EaseType","easeInOutQuad"));		
		iTween.MoveFrom(Left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
		iTween.MoveFrom(Right,iTween.Hash("x",3,"time",1,"EaseType","easeInOutQuad"));
		f1.turnAlpha(0f,1f,1f);
		f2.turnAlpha(0f,1f,1f);
		zebg.turnAlpha(1f,0f,1f);
		StartCoroutine(dolater(8));
	}
	void checkBigClass(){
		// Shows the matching object for levels 1 to 3. Other values show none, and objects shown
		// earlier stay on.
		if(GlobalVar.jiesuoBigClass == 1){
			bigClass1.SetActive(true);
		}else if(GlobalVar.jiesuoBigClass == 2){
			bigClass2.SetActive(true);
		}else if(GlobalVar.jiesuoBigClass == 3){
			bigClass3.SetActive(true);
		}
	}
	void donext(){
		// canclick drops at once, so a second press during the exit does nothing.
		if(canclick){
			canclick = false;
			rt.preDisable();
			iTween.MoveTo(Top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
			iTween.MoveTo(Foot,iTween.Hash("y",-1,"time",1,"EaseType","easeInOutQuad"));		
			iTween.MoveTo(Left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
			iTween.MoveTo(Right,iTween.Hash("x",3,"time",1,"EaseType","easeInOutQuad"));
			zebg.turnAlpha(0f,1f,1f);
			StartCoroutine(dolater(1));
		}
	}
	void doBack(){
		if(canclick){
			canclick = false;
			rt.preDisable();
			iTween.MoveTo(Top,iTween.Hash("y",1,"time",1,"EaseType","easeInOutQuad"));
			iTween.MoveTo(Foot,iTween.Hash("y",-1,"time",1,"EaseType","easeInOutQuad"));	
			iTween.MoveTo(Left,iTween.Hash("x",-3,"time",1,"EaseType","easeInOutQuad"));
			iTween.MoveTo(Right,iTween.Hash("x",3,"time",1,"EaseType","easeInOutQuad"));
			StartCoroutine(dolater(0));
		}
	}
	/// <summary>
	/// Flag 1 goes to nextObj and flag 8 re-allows clicks. Any other flag triggers zebg's turnAlpha
	/// and loads the index scene after 1 s.
	/// </summary>
	IEnumerator dolater(int flag){
		if(flag == 1){
			f1.turnAlpha(1f,0f,1f);
			f2.turnAlpha(1f,0f,1f);
			yield return new WaitForSeconds(1f);
			nextObj.SetActive(true);
			gameObject.SetActive(false);
		}else if(flag == 8){
			yield return new WaitForSeconds(1.1f);
			canclick = true;
		}else{
			zebg.turnAlpha(0f,1f,1f);
			yield return new WaitForSeconds(1f);
			GameManager.loadsense("index");
		}
	}
}
