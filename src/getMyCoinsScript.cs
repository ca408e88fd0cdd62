/*
 * Each time the object is enabled, shows GlobalVar.myGold in its UILabel and repeats every half
 * second. When Infinity is 1, gold is first set to 8888888.
 */
using UnityEngine;
using System.Collections;

public class getMyCoinsScript : MonoBehaviour {
    UILabel txt;
	void Awake(){
		
		txt=(UILabel)gameObject.GetComponent("UILabel");
	}
	
	void OnEnable(){
		StartCoroutine(refreshValue());

	}
    IEnumerator refreshValue()
    {
		if (GlobalVar.Infinity ==1) {
			GlobalVar.myGold=8888888;
				}
        txt.text = GlobalVar.myGold.ToString();

        yield return new WaitForSeconds(0.5f);

        StartCoroutine(refreshValue());
    }

}
