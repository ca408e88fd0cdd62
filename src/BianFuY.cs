using UnityEngine;
using System.Collections;

/// <summary>
/// The swarm of bats a BianFu turns into. doOut plays when it leaves the field on its first hit,
/// doIn when it comes back 3 s later; either way the swarm goes after 1 s.
/// </summary>
public class BianFuY : MonoBehaviour {
	
	public void doOut(){
		NGUITools.PlaySound(GlobalVar.BianFuOut);
		// The swarm flies up and away from where the BianFu stood.
		iTween.MoveTo(gameObject,new Vector3(transform.position.x+4f,transform.position.y+6f,transform.position.z),1f);
		Destroy(gameObject,1f);
	}
	
	public void doIn(){
		NGUITools.PlaySound(GlobalVar.BianFuIn);
		// The swarm comes down from above onto the place the BianFu returns to.
		iTween.MoveFrom(gameObject,new Vector3(transform.position.x+4f,transform.position.y+6f,transform.position.z),1f);
		Destroy(gameObject,1f);
	}
}
