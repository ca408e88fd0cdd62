/*
 * Spawns an endless, escalating stream of enemies and sets the life of the "EGate" object. Start
 * picks a time multiplier from flag, gathers the prefab references into six pools, and starts two
 * coroutines that each restart themselves. heart runs once per tick: it raises count, and for each
 * pool it rolls 0–100 against a threshold that moves with count, then clones a random prefab from
 * that pool to the right of the origin and tags it "PlayerE". per100 spawns fixed batches that
 * grow on each run. Both loops continue only while GlobalVar.isable is still true when their wait
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wave1000Script : MonoBehaviour {
	
	/// <summary>
	/// Copied into both LiveValue and baseLiveValue of the EGate object in Start.
	/// </summary>
	public int GateLive;
	private CharecterBaseScript egate;
	
	public CharecterBaseScript KuLouA0;
	public CharecterBaseScript KuLouA1;
	public CharecterBaseScript KuLouB0;
	public CharecterBaseScript KuLouB1;
	public CharecterBaseScript KuLouB2;
	public CharecterBaseScript KuLouB3;
	public CharecterBaseScript KuLouB4;
	public CharecterBaseScript KuLouB5;
	public CharecterBaseScript KuLouC0;
	public CharecterBaseScript KuLouC1;
	public CharecterBaseScript KuLouC2;
	public CharecterBaseScript KuLouC3;
	public CharecterBaseScript KuLouC4;
	public CharecterBaseScript KuLouC5;
	public CharecterBaseScript KuLouC6;
	public CharecterBaseScript KuLouC7;
	public CharecterBaseScript KuLouH0;
	public CharecterBaseScript KuLouH1;
	public CharecterBaseScript KuLouH2;
	public CharecterBaseScript KuLouI0;
	public CharecterBaseScript KuLouI1;
	public CharecterBaseScript KuLouI2;
	public CharecterBaseScript KuLouI3;
	public CharecterBaseScript KuLouL0;
	public CharecterBaseScript KuLouL1;
	
	public CharecterBaseScript QiShi;
	public CharecterBaseScript BianFu;
	public CharecterBaseScript GuaiWu;
	
	private List<CharecterBaseScript> KuLouA = new List<CharecterBaseScript>();//近战
	private List<CharecterBaseScript> KuLouB = new List<CharecterBaseScript>();//近战
	private List<CharecterBaseScript> KuLouC = new List<CharecterBaseScript>();//近战
	private List<CharecterBaseScript> KuLouH = new List<CharecterBaseScript>();//远程
	private List<CharecterBaseScript> KuLouI = new List<CharecterBaseScript>();//远程
	private List<CharecterBaseScript> KuLouL = new List<CharecterBaseScript>();//远程
	
	/// <summary>
	/// Sets heartwait: 0 gives 1.0, 1 gives 0.8, 2 gives 0.6; any other value leaves heartwait at
	/// 0, so every scaled wait becomes zero.
	/// </summary>
	public int flag;//难度难度难度
	private hasitemScript has;
	/// <summary>
	/// Number of heart ticks so far; every spawn threshold and wait pattern is derived from it.
	/// </summary>
	private int count;
	/// <summary>
	/// Multiplier applied to every wait in both coroutines.
	/// </summary>
	private float heartwait;
	private int tepsuiji;
	
	/// <summary>
	/// Reused by heart as the current pool's spawn threshold out of 101.
	/// </summary>
	private int dixian;
	/// <summary>
	/// Number of per100 runs already done; the run at Start sees 0 and spawns nothing.
	/// </summary>
	private int per100count;
	private CharecterBaseScript tepkulouA;
	void Start () {
		if(flag == 0){
			heartwait = 1.0f;
		}else if(flag == 1){
			heartwait = 0.8f;
		}else if(flag == 2){
			heartwait = 0.6f;
		}
		// Order matters: per100 picks KuLouC[7], KuLouI[3] and KuLouL[1] by index, and heart's
		// late B branch uses only indices 3 and up.
		KuLouA.Add(KuLouA0);KuLouA.Add(KuLouA1);
		KuLouB.Add(KuLouB0);KuLouB.Add(KuLouB1);KuLouB.Add(KuLouB2);KuLouB.Add(KuLouB3);KuLouB.Add(KuLouB4);KuLouB.Add(KuLouB5);
		KuLouC.Add(KuLouC0);KuLouC.Add(KuLouC1);KuLouC.Add(KuLouC2);KuLouC.Add(KuLouC3);KuLouC.Add(KuLouC4);KuLouC.Add(KuLouC5);KuLouC.Add(KuLouC6);KuLouC.Add(KuLouC7);
		KuLouH.Add(KuLouH0);KuLouH.Add(KuLouH1);KuLouH.Add(KuLouH2);
		KuLouI.Add(KuLouI0);KuLouI.Add(KuLouI1);KuLouI.Add(KuLouI2);KuLouI.Add(KuLouI3);
		KuLouL.Add(KuLouL0);KuLouL.Add(KuLouL1);
		
		count = 0;
		
		// If no EGate object exists, the gate's life is left unchanged.
		if(GameObject.Find("EGate") != null){
			egate = (CharecterBaseScript)(GameObject.Find("EGate").GetComponent("CharecterBaseScript"));
			egate.LiveValue = GateLive;
			egate.baseLiveValue = GateLive;
		}
		
		StartCoroutine(per100());

			StartCoroutine(heart());
		
	}
	
	IEnumerator heart () {
		count++;
		
		// Range(0,101) returns 0..100, so a pool spawns with a chance of dixian in 101.
		tepsuiji = Random.Range(0,101);
				
		// Pool A falls by 1 every 5 ticks from 50 down to a floor of 10: count 100 gives 30, and
		// count 200 or more gives 10.
		dixian = 50 - count / 5;
		if(dixian < 10){
			dixian = 10;
		}	
		if(tepsuiji < dixian){

			int sj = Random.Range(0,KuLouA.Count);
			GameObject ttt = (GameObject)Instantiate(KuLouA[sj].gameObject,new Vector3(Random.Range(75f,90f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			tepkulouA = ttt.GetComponent<CharecterBaseScript>();
			tepkulouA.gameObject.tag = "PlayerE";
			// isaddGB returns 0..3; 0 adds a hasitemScript with haswhat 1, 1 adds one with haswhat
			// 2, and 2 or 3 add none, so about half of the spawns carry one.
			sj = isaddGB();
			if(sj == 0){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 1;
			}else if(sj == 1){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 2;
			}
		}
		
		tepsuiji = Random.Range(0,101);
		
		// Pool B starts at 60 and reaches its floor of 30 at count 150.
		dixian = 60 - count / 5;
		if(dixian < 30){
			dixian = 30;
		}
		if(tepsuiji < dixian){
			int sj = Random.Range(0,KuLouB.Count);
			GameObject ttt;
			// Once B is at its floor, the pick is limited to indices 3..5.
			if(dixian > 30){
				ttt = (GameObject)Instantiate(KuLouB[sj].gameObject,new Vector3(Random.Range(75f,90f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			}else{
				sj = Random.Range(3,KuLouB.Count);
				ttt = (GameObject)Instantiate(KuLouB[sj].gameObject,new Vector3(Random.Range(75f,90f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			}
			tepkulouA = ttt.GetComponent<CharecterBaseScript>();
			tepkulouA.gameObject.tag = "PlayerE";
			sj = isaddGB();
			if(sj == 0){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 1;
			}else if(sj == 1){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 2;
			}
		}
		
		tepsuiji = Random.Range(0,101);
		// Pool C grows instead: count 60 gives 10, capped at 25 from count 150.
		dixian = count / 6;
		
		if(dixian > 25){
			dixian = 25;
		}
		if(tepsuiji < dixian){
			int sj = Random.Range(0,KuLouC.Count);
			GameObject ttt;
			if(dixian < 30){
				ttt = (GameObject)Instantiate(KuLouC[sj].gameObject,new Vector3(Random.Range(74f,95f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			}else{
				sj = Random.Range(4,KuLouB.Count);
				ttt = (GameObject)Instantiate(KuLouC[sj].gameObject,new Vector3(Random.Range(74f,95f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			}
			tepkulouA = ttt.GetComponent<CharecterBaseScript>();
			tepkulouA.gameObject.tag = "PlayerE";
			sj = isaddGB();
			if(sj == 0){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 1;
			}else if(sj == 1){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 2;
			}
		}
		
		tepsuiji = Random.Range(0,101);
		dixian = 50 - count / 5;
		if(dixian < 25){
			dixian = 25;
		}
		// Pool H can spawn only on even ticks.
		if(tepsuiji < dixian && count % 2 == 0){
			int sj = Random.Range(0,KuLouH.Count);
			GameObject ttt = (GameObject)Instantiate(KuLouH[sj].gameObject,new Vector3(Random.Range(74f,95f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			tepkulouA = ttt.GetComponent<CharecterBaseScript>();
			tepkulouA.gameObject.tag = "PlayerE";
			sj = isaddGB();
			if(sj == 0){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 1;
			}else if(sj == 1){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 2;
			}
		}
		
		tepsuiji = Random.Range(0,101);
		dixian = count / 5;
		if(dixian > 25){
			dixian = 25;
		}
		int tepc;
		// Gates pool I: below 30 only every third tick, from 51 to 99 every second tick, and at
		// 30..50 or 100 and above on every tick.
		if(count < 30){
			tepc = count % 3;
		}else if(count > 50 && count < 100){
			tepc = count % 2;
		}else{
			tepc = 0;
		}
		
		if(tepsuiji < dixian && tepc == 0){
			int sj = Random.Range(0,KuLouI.Count);
			GameObject ttt = (GameObject)Instantiate(KuLouI[sj].gameObject,new Vector3(Random.Range(74f,95f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			tepkulouA = ttt.GetComponent<CharecterBaseScript>();
			tepkulouA.gameObject.tag = "PlayerE";
			sj = isaddGB();
			if(sj == 0){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 1;
			}else if(sj == 1){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 2;
			}
		}
		
		tepsuiji = Random.Range(0,101);
		// Pool L: count/6, capped at 20 from count 120.
		dixian = count / 6;
		if(dixian > 20){
			dixian = 20;
		}
		
		// Gates pool L: below 80 every third tick, from 81 to 149 every second tick, and at 80 or
		// 150 and above on every tick.
		if(count < 80){
			tepc = count % 3;
		}else if(count > 80 && count < 150){
			tepc = count % 2;
		}else{
			tepc = 0;
		}
		if(tepsuiji < dixian && tepc == 0){
			int sj = Random.Range(0,KuLouL.Count);
			GameObject ttt = (GameObject)Instantiate(KuLouL[sj].gameObject,new Vector3(Random.Range(74f,95f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
			tepkulouA = ttt.GetComponent<CharecterBaseScript>();
			tepkulouA.gameObject.tag = "PlayerE";
			sj = isaddGB();
			if(sj == 0){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 1;
			}else if(sj == 1){
				has = (hasitemScript)ttt.AddComponent("hasitemScript");
				has.haswhat = 2;
			}
		}
		
		// Every fifth tick pauses longer: 8× before 78, 4× from 79 to 149, 2× from 151 to 249.
		// Counts 78, 150 and 250 and above take the plain 1× wait. With flag 1 at count 10, the
		// wait is 8 × 0.8 = 6.4 s.
		if(count < 78){
			if(count % 5 != 0){
				yield return new WaitForSeconds(1.0f * heartwait);
			}else{
				yield return new WaitForSeconds(8.0f * heartwait);
			}
		}else if(count > 78 && count < 150){
			if(count % 5 != 0){
				yield return new WaitForSeconds(1.0f * heartwait);
			}else{
				yield return new WaitForSeconds(4.0f * heartwait);
			}
		}else if(count > 150 && count < 250){
			if(count % 5 != 0){
				yield return new WaitForSeconds(1.0f * heartwait);
			}else{
				yield return new WaitForSeconds(2.0f * heartwait);
			}
		}else{
			yield return new WaitForSeconds(1.0f * heartwait);
		}

		// If isable is false when the wait ends, the loop stops and nothing restarts it.
		if(GlobalVar.isable){
			StartCoroutine(heart());
		}
		
	}
	
	/// <summary>
	/// With n = per100count, each run spawns n+1 of KuLouC[7], n of KuLouI[3], n−1 each of
	/// KuLouL[1] and GuaiWu, and n each of QiShi and BianFu. For n = 2 that gives 3, 2, 1, 1, 2 and
	/// 2. None of these gets a hasitemScript.
	/// </summary>
	IEnumerator per100(){
		if(per100count>0){
			for(int i=0;i<1+per100count;i++){
				GameObject ttt;
				ttt = (GameObject)Instantiate(KuLouC[7].gameObject,new Vector3(Random.Range(74f,80f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
				tepkulouA = ttt.GetComponent<CharecterBaseScript>();
				tepkulouA.gameObject.tag = "PlayerE";
			}
			for(int i=0;i<per100count;i++){
				GameObject ttt;
				ttt = (GameObject)Instantiate(KuLouI[3].gameObject,new Vector3(Random.Range(80f,86f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
				tepkulouA = ttt.GetComponent<CharecterBaseScript>();
				tepkulouA.gameObject.tag = "PlayerE";
			}
			for(int i=0;i<per100count-1;i++){
				GameObject ttt;
				ttt = (GameObject)Instantiate(KuLouL[1].gameObject,new Vector3(Random.Range(80f,86f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
				tepkulouA = ttt.GetComponent<CharecterBaseScript>();
				tepkulouA.gameObject.tag = "PlayerE";
			}
			for(int i=0;i<per100count-1;i++){
				GameObject ttt;
				ttt = (GameObject)Instantiate(GuaiWu.gameObject,new Vector3(Random.Range(74f,83f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
				tepkulouA = ttt.GetComponent<CharecterBaseScript>();
				tepkulouA.gameObject.tag = "PlayerE";
			}
			//BOSS wave
			for(int i=0;i<per100count;i++){
				GameObject ttt;
				// Placed farther right (x 100–135) than every other spawn.
				ttt = (GameObject)Instantiate(QiShi.gameObject,new Vector3(Random.Range(120f,135f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
				tepkulouA = ttt.GetComponent<CharecterBaseScript>();
				tepkulouA.gameObject.tag = "PlayerE";
				ttt = (GameObject)Instantiate(BianFu.gameObject,new Vector3(Random.Range(100f,125f),Random.Range(9.16f,5.25f),0),Quaternion.identity);
				tepkulouA = ttt.GetComponent<CharecterBaseScript>();
				tepkulouA.gameObject.tag = "PlayerE";
			}
		}
		// Incremented only after spawning, so the first run spawns nothing and the second run uses
		// n = 1.
		per100count++;
		
		// With flag 2, this is 120 × 0.6 = 72 s between batches.
		yield return new WaitForSeconds(120.0f * heartwait);

		if(GlobalVar.isable){
			StartCoroutine(per100());
		}
	}
	
	int isaddGB(){
		return Random.Range(0,4);
	}

}
