/*
 * Spawns units for two sides on repeating random timers. Start launches seven coroutines: five for
 * the "E" side and two for the "S" side. Each coroutine waits a random delay. If fewer than
 * allcount objects tagged "Player" exist in the scene, it instantiates its prefab at a random
 * point on a fixed x line and writes the side letter into the new unit's CharecterBaseScript.myZY.
 * It then starts a fresh copy of itself, so the cycle repeats while this GameObject stays active.
 * All the loops read the same scene-wide count, so they share one cap instead of each having its
 * own.
 */
using UnityEngine;
using System.Collections;

public class Test_CreatE : MonoBehaviour {

	/// <summary>
	/// Scene-wide limit on objects tagged "Player", checked before each capped spawn. Tagged
	/// objects from either side and from any other source count toward it. A value of 0 or less
	/// blocks every coroutine that performs the check.
	/// </summary>
	public int allcount;
	/// <summary>
	/// Prefabs for the "E" side, each spawned by the coroutine with the same suffix at x = 67. Each
	/// one needs a CharecterBaseScript component, because the spawn code writes to it without
	/// checking for null. If a field is left unassigned, Instantiate throws when that coroutine
	/// reaches its spawn.
	/// </summary>
	public GameObject knightE;
	public GameObject knightE1;
	public GameObject knightE2;
	public GameObject knightE3;
	public GameObject knightE4;
	public GameObject knightE5;
	public GameObject knightE6;
	public GameObject knightE7;
	public GameObject knightE8;
	public GameObject knightE9;
	public GameObject knightE10;
	public GameObject knightE11;
	public GameObject knightE12;
	public GameObject knightE13;
	public GameObject knightE14;
	public GameObject knightE15;
	public GameObject knightE16;
	public GameObject knightE17;
	public GameObject knightE18;
	public GameObject knightE19;
	public GameObject knightE20;
	public GameObject knightE21;
	public GameObject knightE22;
	public GameObject knightE23;
	
	/// <summary>
	/// Prefabs for the "S" side, spawned by the coroutine with the matching name at x = -16. They
	/// have the same CharecterBaseScript requirement as the E-side prefabs.
	/// </summary>
	public GameObject knightS;
	public GameObject knightSwman;
	public GameObject knightAcher;
	public GameObject knightCavalry;
	public GameObject knightArmored_Swordsman;
	public GameObject knightWarlock;
	public GameObject knightWitch;
	public GameObject knightRoyal_Guards;
	public GameObject knightRoyal_Knight;
	// Use this for initialization
	void Start () {
		StartCoroutine(creatE());
		StartCoroutine(creatE1());
		StartCoroutine(creatE2());
		StartCoroutine(creatE3());
		StartCoroutine(creatE4());
		
		StartCoroutine(creatArmored_Swordsman());
		StartCoroutine(creatRoyal_Guards());
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Waits 1 to 2 seconds, then spawns one knightE if the Player count is below allcount. A
	/// skipped spawn does not shorten the next wait; the loop simply tries again after a new random
	/// delay.
	/// </summary>
	IEnumerator creatE () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	// The scene is searched for tagged objects on every cycle of every loop. The cost of each
	// check therefore grows with the number of units already present.
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	// One random value sets both height and depth, since z = y * 12. For example, y = 7 places the
	// unit at (67, 7, 84). The full range 5.6 to 9.3 gives z from 67.2 to 111.6, so spawn points
	// lie on a single sloped line rather than filling an area.
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE, new Vector3(67f,y,y*12f), Quaternion.identity);
		// The component is looked up by its type name and then cast. If the prefab lacks the
		// component, the result is null and the next line throws. That ends this loop permanently,
		// because the restart at the bottom is never reached.
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		// "E" marks the unit as belonging to the side spawned at x = 67. The S-side loops write
		// "S" instead.
		theBase.myZY = "E";
		}
	// Looping continues by starting a new instance and letting this one finish, not by using a
	// while loop. The new instance runs until its first yield before this call returns. Each cycle
	// allocates a new coroutine and a new WaitForSeconds, but only one instance of each loop stays
	// alive.
	StartCoroutine(creatE());
	}
	
	/// <summary>
	/// Same cycle as creatE, using knightE1, a 1 to 2 second delay, and the shared cap.
	/// </summary>
	IEnumerator creatE1 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE1, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE1());
	}
	
	/// <summary>
	/// Same cycle as creatE, using knightE2.
	/// </summary>
	IEnumerator creatE2 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE2, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE2());
	}
	
	/// <summary>
	/// Same cycle as creatE, using knightE3.
	/// </summary>
	IEnumerator creatE3 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE3, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE3());
	}
	
	/// <summary>
	/// Same cycle as creatE, using knightE4. This is the last E-side loop launched by Start.
	/// </summary>
	IEnumerator creatE4 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE4, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE4());
	}
	
	/// <summary>
	/// Same E-side cycle with knightE5 and a 1 to 2 second delay. creatE6 through creatE11 below
	/// follow the same pattern, each with its own prefab.
	/// </summary>
	IEnumerator creatE5 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE5, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE5());
	}
	
	IEnumerator creatE6 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE6, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE6());
	}
	
	IEnumerator creatE7 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE7, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE7());
	}
	
	IEnumerator creatE8 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE8, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE8());
	}
	
	IEnumerator creatE9 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE9, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE9());
	}
	/// <summary>
	/// Same E-side cycle with knightE10, using the standard 1 to 2 second delay.
	/// </summary>
	IEnumerator creatE10 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE10, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE10());
	}
	IEnumerator creatE11 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE11, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE11());
	}
	IEnumerator creatE12 () {
	// This loop is much faster than the others, waiting only 0.2 to 0.5 seconds. It therefore
	// tries 2 to 5 spawns per second and fills the shared allcount budget quicker than any 1 to 2
	// second loop.
	yield return new WaitForSeconds (Random.Range(0.2f,0.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE12, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE12());
	}
	IEnumerator creatE13 () {
	// The delay range here is narrow, 1.2 to 1.5 seconds, so the spawn rhythm is close to steady.
	yield return new WaitForSeconds (Random.Range(1.2f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE13, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE13());
	}
	IEnumerator creatE14 () {
	// creatE14 through creatE21 use a 1 to 1.5 second delay. That averages about one attempt every
	// 1.25 seconds, compared with 1.5 seconds for the standard range.
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE14, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE14());
	}
	IEnumerator creatE15 () {
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	// This loop has no Player-count check. It instantiates knightE15 on every cycle, about once
	// per 1 to 1.5 seconds, whatever allcount is set to, and keeps doing so while the capped loops
	// are held back.
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE15, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
	// The restart is outside any condition, so the loop continues even while the capped loops are
	// waiting.
	StartCoroutine(creatE15());
	}
	IEnumerator creatE16 () {
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE16, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE16());
	}
	IEnumerator creatE17 () {
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE17, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE17());
	}
	IEnumerator creatE18 () {
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE18, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE18());
	}
	IEnumerator creatE19 () {
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE19, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE19());
	}
	IEnumerator creatE20 () {
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE20, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE20());
	}
	IEnumerator creatE21 () {
	yield return new WaitForSeconds (Random.Range(1f,1.5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE21, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE21());
	}
	IEnumerator creatE22 () {
	// creatE22 and creatE23 return to the standard 1 to 2 second delay.
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE22, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE22());
	}
	IEnumerator creatE23 () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightE23, new Vector3(67f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "E";
		}
	StartCoroutine(creatE23());
	}
	
	
	/// <summary>
	/// S-side version of the same cycle. It spawns at x = -16, opposite the E side's x = 67, and
	/// writes "S" into myZY. It shares the same allcount check as the E side, so both sides compete
	/// for one budget.
	/// </summary>
	IEnumerator creatS () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightS, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatS());
	}
	/// <summary>
	/// S-side cycle for knightSwman, using the standard delay and y range.
	/// </summary>
	IEnumerator creatSwman () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightSwman, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatSwman());
	}
	/// <summary>
	/// S-side cycle for knightAcher, using the standard delay and y range.
	/// </summary>
	IEnumerator creatAcher () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightAcher, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatAcher());
	}
	IEnumerator creatCavalry () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	// Cavalry uses a narrower y range, 6.98 to 8.3. With z = y * 12 that gives z from 83.76 to
	// 99.6, the middle part of the 67.2 to 111.6 band used by most units.
	float y = Random.Range(6.98f,8.3f);
		GameObject CD = (GameObject) Instantiate (knightCavalry, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatCavalry());
	}
	/// <summary>
	/// One of the two S-side loops launched by Start. It spawns knightArmored_Swordsman every 1 to
	/// 2 seconds while under the cap.
	/// </summary>
	IEnumerator creatArmored_Swordsman () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightArmored_Swordsman, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatArmored_Swordsman());
	}
	IEnumerator creatWarlock () {
	// Warlocks wait 2 to 5 seconds, averaging about 3.5 seconds per attempt. This makes them the
	// slowest-spawning unit here.
	yield return new WaitForSeconds (Random.Range(2f,5f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightWarlock, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatWarlock());
	}
	/// <summary>
	/// S-side cycle for knightWitch, using the standard delay and y range.
	/// </summary>
	IEnumerator creatWitch () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightWitch, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatWitch());
	}
	/// <summary>
	/// The second S-side loop launched by Start, spawning knightRoyal_Guards every 1 to 2 seconds
	/// while under the cap.
	/// </summary>
	IEnumerator creatRoyal_Guards () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	float y = Random.Range(5.6f,9.3f);
		GameObject CD = (GameObject) Instantiate (knightRoyal_Guards, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		theBase.myZY = "S";
		}
	StartCoroutine(creatRoyal_Guards());
	}
	IEnumerator creatRoyal_Knight () {
	yield return new WaitForSeconds (Random.Range(1f,2f));
	if(GameObject.FindGameObjectsWithTag("Player").Length < allcount){
	// Royal knights share cavalry's narrow y range of 6.98 to 8.3, so they also appear only at z
	// from 83.76 to 99.6.
	float y = Random.Range(6.98f,8.3f);
		GameObject CD = (GameObject) Instantiate (knightRoyal_Knight, new Vector3(-16f,y,y*12f), Quaternion.identity);
		CharecterBaseScript theBase = (CharecterBaseScript) CD.GetComponent ("CharecterBaseScript");
		// "S" ties this unit to the side spawned at x = -16, matching every other loop in this
		// group.
		theBase.myZY = "S";
		}
	// The restart happens whether or not a unit was spawned, so the loop keeps polling the shared
	// cap indefinitely.
	StartCoroutine(creatRoyal_Knight());
	}
}
