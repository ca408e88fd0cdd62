using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The Boulder item. It rolls from its side's end across the field (S rightward from x -19, E
/// leftward from 71), hits each enemy it meets once, and goes after 10 s, past the far end.
/// </summary>
public class Boulder : MonoBehaviour {
	
	public bool isS;
	private float AttackValue;
	private Vector3 velocity; //移动方向和速度
	private int layerMask = 1 << 8; //E side units
	private List<CharecterBaseScript> hited = new List<CharecterBaseScript>(); //已经撞过的
	private CharecterBaseScript targt;
	private bool isjt;
	
	void Start(){
		velocity=new Vector3(12f,0,0);
		if(GlobalVar.NowMode!=-1){
			AttackValue=ItemManager.iBoulder.attackValue;
		}else{
			// In PvP the boulder does half its value, as BuyItemsitem shows: the local value when
			// it is my side's, the opponent's from PvP otherwise.
			if(isS){
				if(GlobalVar.myZY=="S"){
					AttackValue=ItemManager.iBoulder.attackValue/2;
				}else{
					AttackValue=PvP.OBoulder/2;
				}
			}else{
				layerMask = 1 << 9;
				velocity=new Vector3(-12f,0,0);
				if(GlobalVar.myZY=="E"){
					AttackValue=ItemManager.iBoulder.attackValue/2;
				}else{
					AttackValue=PvP.OBoulder/2;
				}
			}
		}
		// 12 units a second for 10 s: 120 units, past the far end of the field.
		Destroy(gameObject,10f);
		StartCoroutine(catchemeny());
	}
	
	void Update(){
		transform.position=transform.position+velocity*Time.deltaTime;
	}
	
	/// <summary>
	/// Every 0.1 s probes the 2 units around the boulder (it rolls 1.2 units in that time) and hits
	/// each enemy there that it has not hit yet.
	/// </summary>
	IEnumerator catchemeny(){
		var rayStart=new Vector3(transform.position.x-1f,transform.position.y,transform.position.z);
		RaycastHit[] hits = Physics.RaycastAll(rayStart,Vector3.right,2,layerMask);
		foreach(RaycastHit jj in hits){
			targt = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
			if(targt!=null && !hited.Contains(targt)){
				hited.Add(targt);
				targt.beAttack(AttackValue);
			}
		}
		
		// A new best count of enemies hit takes one highlight shot a boulder; in PvP only for my
		// own side's boulder.
		if(hited.Count>GlobalVar.JT_JuShiCount){
			if(GlobalVar.NowMode!=-1 || (GlobalVar.myZY=="S" && isS) || (GlobalVar.myZY=="E" && !isS)){
				GlobalVar.JT_JuShiCount=hited.Count;
				if(!isjt){
					isjt=true;
					GlobalVar.doJT();
				}
			}
		}
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(catchemeny());
	}
}
