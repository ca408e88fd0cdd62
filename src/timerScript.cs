/*
 * Shows elapsed time on a label when GlobalVar.NowMode is at least 1, and hides its own object
 * otherwise. timer resets GlobalVar.timerjishi, then adds one tenth every 0.1 s while
 * GlobalVar.isable.
 */
using UnityEngine;
using System.Collections;

public class timerScript : MonoBehaviour {
public UILabel tim;
private long hh;
private long mm;
private long ss;
private long sss;
	void Start () {
	
		if(GlobalVar.NowMode >= 1){
			GlobalVar.timerjishi = 0;
			StartCoroutine(timer()); 
		}else{
			this.gameObject.SetActive(false);
		}

	}
	
	IEnumerator timer(){
		GlobalVar.timerjishi ++;
		geshihuatimer();
		yield return new WaitForSeconds(0.1f);
		
		if(GlobalVar.isable){
			StartCoroutine(timer());
		}
	}
	
	void geshihuatimer(){
		// timerjishi 36125 gives 3612 s, shown as 01:00:12.5; the hours wrap each day.
		hh = (GlobalVar.timerjishi / 10 % 86400) / 3600;
		mm = (GlobalVar.timerjishi / 10 % 86400 % 3600) / 60;
		ss = (GlobalVar.timerjishi / 10 % 86400 % 3600 % 60);
		sss = (GlobalVar.timerjishi % 86400 % 3600 % 60 % 10);
		tim.text = hh.ToString("00") +":"+ mm.ToString("00") +":"+ ss.ToString("00") +"."+sss.ToString();
	}
}
