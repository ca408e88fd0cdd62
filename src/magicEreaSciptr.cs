/*
 * Half a second after start, moves this object to the right screen edge using thecam. On phones it
 * goes to the top-right corner; on pads it sits 16% up and is scaled to 95%.
 */
using UnityEngine;
using System.Collections;

public class magicEreaSciptr : MonoBehaviour {
	
	public Camera thecam;
	IEnumerator Start () {
			yield return new WaitForSeconds(0.5f);
			Vector3 screenPos = thecam.WorldToScreenPoint(transform.position);
			transform.position = thecam.ScreenToWorldPoint(new Vector3(Screen.width + 8,screenPos.y,screenPos.z));
		if(!GlobalVar.forpad){
			transform.position = thecam.ScreenToWorldPoint(new Vector3(Screen.width + 1,Screen.height,screenPos.z));
		}else{
			transform.localScale = transform.localScale * 0.95f; 
			transform.position = thecam.ScreenToWorldPoint(new Vector3(Screen.width + 8,Screen.height * 0.16f,screenPos.z));
		}
	}
}
