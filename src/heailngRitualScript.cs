using UnityEngine;
using System.Collections;

/// <summary>
/// The Warlock's healing ritual, placed at the wounded ally's x. Every unit of its side within 2
/// units of it gets beAttack(addValue); addValue is negative, which beAttack treats as healing.
/// </summary>
public class heailngRitualScript : MonoBehaviour {
	
	public float addValue;
	public bool isS;
	private CharecterBaseScript targt;
	private int layerMask = 1 << 9; //S side units
	
	IEnumerator Start(){
		// In PvP the E side's ritual heals the E units on layer 8.
		if(GlobalVar.NowMode==-1 && !isS){
			layerMask = 1 << 8;
		}
		// Starting 2 units behind and casting 4 covers 2 units on each side of the ritual.
		var teo = new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
		RaycastHit[] hits = Physics.RaycastAll(teo,Vector3.right,4,layerMask);
		foreach(RaycastHit jj in hits){
			targt = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
			if(targt!=null){
				targt.beAttack(addValue); //回血
			}
		}
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
}
