/*
 * Moves a silver-coin pickup to Ydtarget over 2 seconds, then adds one silver only while myYinbi
 * is below AllowYinbi. For example, when both are 5, nothing is added.
 */
using UnityEngine;
using System.Collections;

public class yingdingShowScript : MonoBehaviour {

IEnumerator Start () {
		transform.localPosition=new Vector3(transform.position.x,transform.position.y,-10f);
		transform.parent=GlobalVar.YDandRKLeftVec.transform;
		iTween.MoveTo(gameObject, GameObject.Find("Ydtarget").transform.position, 2f);
		yield return new WaitForSeconds(2f);
		if (GlobalVar.myYinbi<GlobalVar.AllowYinbi)
		{
			GlobalVar.myYinbi++;
			GlobalVar.GM_CollectedSilver++;	
		}
		Destroy(gameObject);
}

}
