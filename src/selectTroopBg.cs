/*
 * Fills a background behind troop selection with one copy of each enemy type found in the current
 * wave prefab. OnEnable clears isable and isSwin, loads the prefab and, in normal mode, calls
 * creat to spawn the previews as children. OnDisable destroys them and resets shownNames, so the
 * next enable starts empty.
 */
using UnityEngine;

public class selectTroopBg : MonoBehaviour {
    public CharecterBaseScript KuLouA0;
    public CharecterBaseScript KuLouA1;
    public CharecterBaseScript KuLouB0;
    public CharecterBaseScript KuLouB1;
    public CharecterBaseScript KuLouB2;
    public CharecterBaseScript KuLouB3;
    public CharecterBaseScript KuLouB4;
    public CharecterBaseScript KuLouB5;
    public CharecterBaseScript KuLouC0;
    public CharecterBaseScript KuLouC1;
    public CharecterBaseScript KuLouC2;
    public CharecterBaseScript KuLouC3;
    public CharecterBaseScript KuLouC4;
    public CharecterBaseScript KuLouC5;
    public CharecterBaseScript KuLouC6;
    public CharecterBaseScript KuLouC7;
    public CharecterBaseScript KuLouH0;
    public CharecterBaseScript KuLouH1;
    public CharecterBaseScript KuLouH2;
    public CharecterBaseScript KuLouI0;
    public CharecterBaseScript KuLouI1;
    public CharecterBaseScript KuLouI2;
    public CharecterBaseScript KuLouI3;
    public CharecterBaseScript KuLouL0;
    public CharecterBaseScript KuLouL1;
    public CharecterBaseScript QiShi;
    public CharecterBaseScript BianFu;
    public CharecterBaseScript GuaiWu;
    GameObject wavePrefab;
    string shownNames=string.Empty;
	void OnEnable () {
        GlobalVar.isable = false;
        GlobalVar.isSwin = false;
		// Endless modes all read the wave59 prefab but do not call creat, so only normal mode (0)
		// shows enemies; other modes leave wavePrefab unused.
		if(GlobalVar.NowMode==1)
		{
			wavePrefab=Resources.Load("Wave/wave59") as GameObject;	
		}
		else if(GlobalVar.NowMode==2||GlobalVar.NowMode==3)
		{
				wavePrefab=Resources.Load("Wave/wave59") as GameObject;	
		}	
		else if(GlobalVar.NowMode==0)
		{
		    wavePrefab=Resources.Load("Wave/wave"+GlobalVar.nowWave) as GameObject;	
		   creat();
		}
	}
	
	void OnDisable(){
		shownNames=string.Empty;
		foreach(Transform c in this.transform)
	    {
			// Destroy takes effect at the end of the frame, so the children are still there while
			// the loop walks them.
			GameObject.Destroy(c.gameObject);
		}
		
	}
	
	void creat(){
	    // Units are read two levels down: each direct child of the prefab is walked, and its own
	    // children are the ones checked and spawned.
	    foreach (Transform a in wavePrefab.transform)
	    {
		    foreach (Transform c in a)
		    {
			    // Names already spawned are skipped, so each type appears once; shownNames is a comma-ended
			    // list, so a whole name is matched.
			    if (("," + shownNames).IndexOf("," + c.gameObject.name + ",") == -1)
			    {
	 		       shownNames = shownNames + c.name + ",";

			    GameObject thisNpc=GameObject.Instantiate(c.gameObject) as GameObject;
			    thisNpc.transform.parent=	this.transform;
			    float ran=UnityEngine.Random.Range(-0.34f, -0.168f);
				
					// x is random in 0.14 to 0.28 and y in -0.34 to -0.168, with z set to ten
					// times y so that depth follows height.
					thisNpc.transform.localPosition=new Vector3(UnityEngine.Random.Range(0.14f, 0.28f),ran,ran*10);
					thisNpc.transform.localScale=new Vector3(0.0260078f,0.05208334f,1);
					
					((CharecterBaseScript)thisNpc.GetComponent("CharecterBaseScript")).h=5;
						
			    }
		    }
	    }
	}
	

}
