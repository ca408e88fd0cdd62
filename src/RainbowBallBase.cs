/*
 * Flies a magic arrow along x at 15 units per second and polls every 0.1 s for a target just
 * ahead. On the first hit, catchemeny stops movement, spawns the explosion and damages each
 * CharecterBaseScript on a 4-unit ray. It may then raise the shared GlobalVar.JT_MGCount record
 * before calling GlobalVar.doJT. Start sets direction, lifetime, mask and damage, and Update only
 * moves the arrow while isgo holds.
 */
using UnityEngine;
using System.Collections;

public class RainbowBallBase : MonoBehaviour {
	private Vector3 raytas; //ray伸长的方向
	GameObject explosion;
	private float AttackValue; //造成的伤害，只有enemy碰撞以后造成伤害
	public bool isS;
	private int layerMask=256 ;//层的掩码用于射线查询
	private Vector3 velocity;//移动方向和速度
	private Vector3 rayStart; //表现射线起始
	private CharecterBaseScript targt; //射线命中的enemy
	private bool isgo=true;
	void Start() {
		// Outside PvP (NowMode -1) arrows fly right for 7 s; in PvP, isS arrows fly right for 5 s
		// and the others fly left for 7 s with a different layer mask.
		if(GlobalVar.NowMode!=-1){
			raytas = transform.right;
			Destroy(gameObject,7f);
			explosion =(GameObject)Resources.Load("magic/RainbowExplosionBase");
			AttackValue=MagicManager.MagicArrow.attackValue;
			StartCoroutine(catchemeny());
			isgo=true;
			velocity=new Vector3(15f,0,0);
		}else{
		if(isS){
		raytas = transform.right;
		Destroy(gameObject,5f);
		explosion =(GameObject)Resources.Load("magic/RainbowExplosionBase");
			// Damage is the local MagicArrow value when the arrow's side matches myZY, else the
			// opponent's PvP.OMagicArrow.
			if(GlobalVar.myZY=="S"){
				AttackValue=MagicManager.MagicArrow.attackValue;
			}else{
				AttackValue=PvP.OMagicArrow;
			}
	
		StartCoroutine(catchemeny());
		isgo=true;
		velocity=new Vector3(15f,0,0);
		}else{
			layerMask=512;
		raytas = transform.right*-1;
		Destroy(gameObject,7f);
		explosion =(GameObject)Resources.Load("magic/RainbowExplosionBase");
			if(GlobalVar.myZY=="E"){
				AttackValue=MagicManager.MagicArrow.attackValue;
			}else{
				AttackValue=PvP.OMagicArrow;
			}
		StartCoroutine(catchemeny());
		isgo=true;
			velocity=new Vector3(-15f,0,0);
		}
		}
	}
	void Update () {
		if(isgo){
		transform.Translate(velocity*Time.deltaTime);
		}
	}
	private IEnumerator catchemeny(){
		// The probe starts one unit behind the arrow on world x, so its 2-unit ray reaches one
		// unit ahead; an unrotated arrow at x=10 flying right checks 9 to 11.
		if(GlobalVar.NowMode!=-1){
		rayStart=new Vector3(transform.position.x-1f,transform.position.y,transform.position.z);
		}else{
		if(isS){
		rayStart=new Vector3(transform.position.x-1f,transform.position.y,transform.position.z);
		}else{
		rayStart=new Vector3(transform.position.x+1f,transform.position.y,transform.position.z);
		}
		}
		//在这里进行射线查询 射线命中enemy>0进行爆炸并造成伤害
		if(Physics.Raycast(rayStart,raytas,2,layerMask)){
			Debug.Log("magarrow"+AttackValue);
			isgo=false;
			Instantiate(explosion,transform.position,Quaternion.identity );
			RaycastHit[] hits;
			if(GlobalVar.NowMode==-1){
				if(isS){
					hits = Physics.RaycastAll(new Vector3(transform.position.x-1f,transform.position.y,transform.position.z), raytas , 4,layerMask);
				}else{
					hits = Physics.RaycastAll(new Vector3(transform.position.x+1f,transform.position.y,transform.position.z), raytas , 4,layerMask);
				}
			}else{
			hits = Physics.RaycastAll(new Vector3(transform.position.x-1f,transform.position.y,transform.position.z), raytas , 4,layerMask);
			}
			foreach(RaycastHit jj in hits){
				
				targt = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
				targt.beAttack(AttackValue);
			}


			// Only a new record counts: 3 hits against a stored 2 stores 3 after a 0.2–0.5 s wait,
			// and in PvP only the local side's arrows update it.
			if(hits.Length>GlobalVar.JT_MGCount){

				if(GlobalVar.NowMode!=-1){
					yield return new WaitForSeconds (Random.Range(0.2f,0.5f));
					GlobalVar.JT_MGCount=hits.Length;
					GlobalVar.doJT();
				}else{
				if(GlobalVar.myZY=="S" && isS){
					yield return new WaitForSeconds (Random.Range(0.2f,0.5f));
					GlobalVar.JT_MGCount=hits.Length;
					GlobalVar.doJT();
					}else if(GlobalVar.myZY=="E" && !isS){
					yield return new WaitForSeconds (Random.Range(0.2f,0.5f));
					GlobalVar.JT_MGCount=hits.Length;
					GlobalVar.doJT();
					}
				}
			}
			Destroy(gameObject,1f);
		}else{
			// Each retry is a fresh coroutine; destroying the arrow ends the chain.
			yield return new WaitForSeconds (0.1f);
			StartCoroutine(catchemeny());
		}
	}
}
