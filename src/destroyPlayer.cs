using UnityEngine;
using System.Collections;

/// <summary>
/// Added to each title-screen unit: removes it once it has crossed the screen, that is when it is
/// as far past the camera's centre on the right as it started on the left.
/// </summary>
public class destroyPlayer : MonoBehaviour {
	
	private float endx;
	
	void Start(){
		float camx=0;
		if(GameObject.Find("Main Camera")!=null){
			camx=GameObject.Find("Main Camera").transform.position.x;
		}
		// Spawned at x -20 under a camera at 0, the unit goes at x 20.
		endx=camx+(camx-transform.position.x);
		StartCoroutine(isout());
	}
	
	IEnumerator isout(){
		yield return new WaitForSeconds(0.5f);
		if(transform.position.x>endx){
			Destroy(gameObject);
		}else{
			StartCoroutine(isout());
		}
	}
}
