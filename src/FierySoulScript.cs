using UnityEngine;
using System.Collections;

/// <summary>
/// The Fiery Souls skill. The hero places it 3 units ahead (S) or 11 behind (E), so its area runs
/// 8 units to the right of where it stands; every enemy there is burnt once, then it goes.
/// </summary>
public class FierySoulScript : MonoBehaviour {
	
	public bool isS;
	private float AttackValue;
	private CharecterBaseScript targt;
	private int layerMask = 1 << 8; //E side units
	
	IEnumerator Start(){
		if(GlobalVar.NowMode!=-1){
			AttackValue=MagicManager.FierySouls.attackValue;
		}else{
			if(isS){
				// The local value when the souls are my side's, the opponent's from PvP otherwise.
				if(GlobalVar.myZY=="S"){
					AttackValue=MagicManager.FierySouls.attackValue;
				}else{
					AttackValue=PvP.OFierySouls;
				}
			}else{
				layerMask = 1 << 9;
				if(GlobalVar.myZY=="E"){
					AttackValue=MagicManager.FierySouls.attackValue;
				}else{
					AttackValue=PvP.OFierySouls;
				}
			}
		}
		
		RaycastHit[] hits = Physics.RaycastAll(transform.position,Vector3.right,8,layerMask);
		foreach(RaycastHit jj in hits){
			targt = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
			if(targt!=null){
				targt.beAttack(AttackValue);
			}
		}
		
		// A new best hit count takes a highlight shot; in PvP only for my own side's souls.
		if(hits.Length>GlobalVar.JT_FSCount){
			if(GlobalVar.NowMode!=-1 || (GlobalVar.myZY=="S" && isS) || (GlobalVar.myZY=="E" && !isS)){
				GlobalVar.JT_FSCount=hits.Length;
				yield return new WaitForSeconds(Random.Range(0.1f,0.5f));
				GlobalVar.doJT();
			}
		}
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
}
