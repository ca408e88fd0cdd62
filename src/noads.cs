/*
 * Hides this object whenever showadv stops being 1.
 */
using UnityEngine;

public class noads : MonoBehaviour {


void Start(){
	if (GlobalVar.showadv!=1)
		gameObject.SetActive(false);
}

void Update(){
	if (GlobalVar.showadv!=1)
		gameObject.SetActive(false);
}
}
