/*
 * A pickup that removes itself after 10 s unless collected. got() runs once: it moves the object
 * off its layer, spawns the yd prefab at the matching point under the UI camera, plays a sound and
 * destroys this object.
 */
using UnityEngine;
using System.Collections;

public class YdSpriteScript : MonoBehaviour {
		private Vector3 raytas;
		private Camera uicamera;
		private Camera maincamra;
		public GameObject yd;
		private Vector3 newec;
		private RaycastHit hit;
		private bool isCollecting;
		private bool isget;
		private int layerMask = 1 << 9;

		void Awake(){
			uicamera = (Camera)GameObject.Find("UICamera").GetComponent("Camera");
			maincamra = (Camera)GameObject.Find("Main Camera").GetComponent("Camera");
			StartCoroutine(expire());
			isCollecting = false;
			layerMask = 1 << 9;
		}
		public void  got(){
			gameObject.layer = 0;
			if(!isget){
				isget = true;
				isCollecting = true;
		// Going from world to screen through the main camera, then from screen to world through
		// the UI camera, places the spawned icon over the pickup.
		Vector3 screenPos = maincamra.WorldToScreenPoint(transform.position);
		Vector3 uiPos = uicamera.ScreenToWorldPoint(screenPos);
		GameObject obj = (GameObject)Instantiate(yd,uiPos,Quaternion.identity);
		obj.transform.parent = uicamera.transform;
		NGUITools.PlaySound(GlobalVar.SdPikeupSliver);
		Destroy(gameObject);
			}
		}
	
	 IEnumerator expire (){
		 	yield return new WaitForSeconds(10);
		 	if(!isCollecting){
				Destroy(gameObject);
			}
	}
}
