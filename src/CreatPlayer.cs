/*
 * Keeps spawning copies of nine prefabs, chosen at random, at x = -20 and a random height, with a
 * 1 to 3 second gap between spawns.
 */
using UnityEngine;
using System.Collections;

public class CreatPlayer : MonoBehaviour {

public GameObject s1;
public GameObject s2;
public GameObject s3;
public GameObject s4;
public GameObject s5;
public GameObject s6;
public GameObject s7;
public GameObject s8;
public GameObject s9;
ArrayList s=new ArrayList();

/// <summary>
/// The nine slots are gathered into one list so that a single random index can pick among them.
/// </summary>
void Start () {
	s.Add(s1);	
	s.Add(s2);
	s.Add(s3);
	s.Add(s4);
	s.Add(s5);
	s.Add(s6);
	s.Add(s7);
	s.Add(s8);
	s.Add(s9);
	StartCoroutine(creatS());
}

/// <summary>
/// Each run spawns one object, waits, then starts a new coroutine instead of looping, so spawning
/// goes on until this component stops.
/// </summary>
IEnumerator creatS(){
	// Integer Random.Range excludes the maximum, so index is 0 to 8 with nine prefabs.
	int index=Random.Range(0,s.Count);	
	// Height comes from the float Random.Range, between 5.8 and 9.3.
	GameObject ttt=(GameObject)Instantiate(s[index] as GameObject,new Vector3(-20f,Random.Range(5.8f,9.3f),0f),Quaternion.identity);
	// destroyPlayer is added by name, so that class must exist under that exact name.
	ttt.AddComponent("destroyPlayer");
	yield return new WaitForSeconds(Random.Range(1f,3f));
	StartCoroutine(creatS());
}
}
