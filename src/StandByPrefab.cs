using UnityEngine;
using System.Collections;

/// <summary>
/// The standby line. Units of its side stop when their ray meets it on layer 11 while the side's
/// flag holds: GlobalVar.StandbyFlag for the local side, StandbyOFlag for the opponent's.
/// isS marks the S side's line; it only matters in PvP.
/// </summary>
public class StandByPrefab : MonoBehaviour {
	
	public bool isS;
	
	void Awake(){
		// Layer 11 is standbylayerMask (2048) in CharecterBaseScript; the tag lets PvP find the
		// lines it removes.
		gameObject.layer=11;
		gameObject.tag="Standby";
	}
	
	void Start(){
		// isS is set right after Instantiate, so the side is known here and not in Awake.
		if(GlobalVar.NowMode!=-1){
			GlobalVar.StandbyFlag=true;
		}else if((isS && GlobalVar.myZY=="S") || (!isS && GlobalVar.myZY=="E")){
			GlobalVar.StandbyFlag=true;
		}else{
			GlobalVar.StandbyOFlag=true;
		}
		// The opponent's copy has its audio muted by PvP.
		audio.Play();
	}
}
