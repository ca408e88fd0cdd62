/*
 * Tutorial step that stays until Mag_WildAttackjingyan rises above the value Start saved in flag;
 * Update then destroys it, e.g. saved 0 and later raised to 1. Until then it shows the text for
 * the current language and blinks jt every 0.05 s. On a non-pad layout jt is moved and its
 * rotation cleared before the blink starts.
 */
using UnityEngine;
using System.Collections;

public class JC_4 : MonoBehaviour {
    public GameObject text;
    public GameObject textCN;
    public GameObject jt;
    int flag=0;
	// Use this for initialization
	IEnumerator Start () 
    {
        flag=GlobalVar.Mag_WildAttackjingyan;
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
         if (!GlobalVar.forpad)
         {
             jt.transform.localPosition = new Vector3((3.702783f), (0.1066399f), -60);
             jt.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
         }
         StartCoroutine(jiantouD());
        yield return new WaitForSeconds(6.0f);
	}
    IEnumerator jiantouD()
    {
        jt.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        jt.SetActive(false);
        yield return new WaitForSeconds(0.05f);
        StartCoroutine(jiantouD());
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (GlobalVar.Mag_WildAttackjingyan>flag)
        {
            Destroy(gameObject);
        }
	}
}
