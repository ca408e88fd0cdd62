/*
 * Tutorial step that shows English or Chinese text by language, blinks two indicators, and waits
 * for the hero object named Leonidas to enter the Attack state. On that frame it places the next
 * step, jc3, under Main Camera at a fixed local position and destroys itself, which also stops its
 * blinking coroutines.
 */
using UnityEngine;
using System.Collections;

public class JC_2 : MonoBehaviour {
    public GameObject text;
    public GameObject textCN;
    public GameObject jt;
    public GameObject jt2;
    int flag=0;
    CharecterBaseScript leo;
    public GameObject jc3;
    Touch playertouch;
	// Use this for initialization
	IEnumerator Start () 
    {
        flag=0;
        leo = (CharecterBaseScript)GameObject.Find("Leonidas").GetComponent("CharecterBaseScript");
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
         StartCoroutine(jiantouD());
         StartCoroutine(jiantouD1());
        
        yield return new WaitForSeconds(8.0f);
		
	}
    /// <summary>
    /// Toggles jt every 0.05 s, a 10 Hz blink, by restarting itself each cycle; jiantouD1 does the
    /// same for jt2.
    /// </summary>
    IEnumerator jiantouD()
    {
        jt.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        jt.SetActive(false);
        yield return new WaitForSeconds(0.05f);
        StartCoroutine(jiantouD());
    }
    
    IEnumerator jiantouD1()
    {
        jt2.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        jt2.SetActive(false);
        yield return new WaitForSeconds(0.05f);
        StartCoroutine(jiantouD1());
    }
	
	// Update is called once per frame
	void LateUpdate () 
    {
        if (leo._CharecterStates == CharecterStates.Attack)
        {
            GameObject insjc3 = (GameObject)Instantiate(jc3);
            insjc3.transform.parent = GameObject.Find("Main Camera").transform;
            insjc3.transform.localPosition = new Vector3((0.2139624f), (4.204895f), (80f));
            Destroy(gameObject);
        }
	}
}
