using UnityEngine;
using System.Collections;

/// <summary>
/// Carried by a spawned enemy that drops a pickup: haswhat 1 the silver pickup (GlobalVar.YD),
/// 2 the gold pickup (GlobalVar.GD). The drop happens on "paochu", sent when the enemy dies.
/// </summary>
public class hasitemScript : MonoBehaviour {
	
	public int haswhat;
	
	void paochu(){
		if(haswhat==1){
			Instantiate(GlobalVar.YD,transform.position,Quaternion.identity);
		}else if(haswhat==2){
			Instantiate(GlobalVar.GD,transform.position,Quaternion.identity);
			// Every gold dropped is counted, so the results can share out the wave's gold by the
			// part the player picked up.
			GlobalVar.collectedGlodAll++;
		}
	}
}
