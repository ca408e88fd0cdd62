/*
 * Timed tutorial step: it shows the text for the current language, then after 6 s places jc4 under
 * Main Camera at the same local position the previous step used, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class JC_3 : MonoBehaviour {
    public GameObject text;
    public GameObject textCN;
    public GameObject jc4;
	// Use this for initialization
	IEnumerator Start () 
    {
         if (GlobalVar.language == Language.Chinese)
         {
             textCN.SetActive(true);
             text.SetActive(false);
         
         }
         else
         {
             textCN.SetActive(false);
             text.SetActive(true);
         
         }
        
        yield return new WaitForSeconds(6.0f);
        GameObject insjc4 = (GameObject)Instantiate(jc4);
        insjc4.transform.parent = GameObject.Find("Main Camera").transform;
        insjc4.transform.localPosition = new Vector3((0.2139624f), (4.204895f), (80f));
        Destroy(gameObject);
	}
}
