using UnityEngine;
using System.Collections;

/// <summary>
/// The Spartan Souls item, placed at the hero: every unit of its side within 6 units gets
/// DoitmSpartanSouls (attack raised for the item's time), then it goes.
/// </summary>
public class SpartanSoulsScript : MonoBehaviour {
	
	public bool isS;
	private CharecterBaseScript targt;
	private int layerMask = 1 << 9; //S side units
	
	IEnumerator Start(){
		Vector3 raytas = transform.right;
		// Starting 6 units behind and casting 12 covers 6 units on each side, as FurryScript does.
		var teo = new Vector3(transform.position.x-6,transform.position.y,transform.position.z);
		if(GlobalVar.NowMode==-1 && !isS){
			// The E side's souls reach the E units on layer 8, cast leftward from 6 units ahead.
			layerMask = 1 << 8;
			raytas = transform.right*-1f;
			teo = new Vector3(transform.position.x+6,transform.position.y,transform.position.z);
		}
		RaycastHit[] hits = Physics.RaycastAll(teo,raytas,12,layerMask);
		foreach(RaycastHit jj in hits){
			targt = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
			if(targt!=null){
				targt.DoitmSpartanSouls();
			}
		}
		
		// A new best count takes a highlight shot; in PvP only for my own side's souls.
		if(hits.Length>GlobalVar.JT_SBDCount){
			if(GlobalVar.NowMode!=-1 || (GlobalVar.myZY=="S" && isS) || (GlobalVar.myZY=="E" && !isS)){
				GlobalVar.JT_SBDCount=hits.Length;
				yield return new WaitForSeconds(Random.Range(0.1f,0.5f));
				GlobalVar.doJT();
			}
		}
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
}
