/*
 * Builds the bottom-left bar at scene start. It empties AnC and spawns one anPrefab child for each
 * of GlobalVar.An1 to An5 that is not None. Each child's AnScript is wired to the chosen character
 * and to the shared YDandRKScript, and then the bar pins itself just past the left screen edge.
 * Phones get a larger bar, the meter moved after the last filled slot, and magicErea960; pads keep
 * the layout and get magicErea.
 */
using UnityEngine;

public class footLeftScript : MonoBehaviour {
	public Camera thecam;
	public GameObject AnC;
	public GameObject anPrefab;
	public YDandRKScript yds;
	private GameObject an1;
	private GameObject an2;
	private GameObject an3;
	private GameObject an4;
	private GameObject an5;
	public GameObject magicErea;
	public GameObject magicErea960;
	void Awake () {
		int lastSlot = 0;
		// Clears any children left in the container so only this run's slots remain.
		foreach (Transform go in AnC.transform) {
			Destroy(go.gameObject);
		}
		// Slots are 28 units apart in order: An1 at x 0, An2 at 28, up to An5 at 112. An empty
		// slot leaves a gap instead of shifting the later ones.
		if(GlobalVar.An1 != CharecterEnum.None){
			an1 = (GameObject)Instantiate(anPrefab);
			an1.transform.parent = AnC.transform;
			an1.transform.localPosition = new Vector3(0f,0f,0f);
			AnScript a = (AnScript)an1.GetComponent("AnScript");
			a.thischarer = GlobalVar.An1;
			a.yds = yds;
			// lastSlot ends as the highest filled slot number, not the count of slots. Empty slots in
			// between still reserve space.
			lastSlot = 1;
		}
		if(GlobalVar.An2 != CharecterEnum.None){
			an2 = (GameObject)Instantiate(anPrefab);
			an2.transform.parent = AnC.transform;
			an2.transform.localPosition = new Vector3(28f,0f,0f);
			AnScript a = (AnScript)an2.GetComponent("AnScript");
			a.thischarer = GlobalVar.An2;
			a.yds = yds;
			lastSlot = 2;
		}
		if(GlobalVar.An3 != CharecterEnum.None){
			an3 = (GameObject)Instantiate(anPrefab);
			an3.transform.parent = AnC.transform;
			an3.transform.localPosition = new Vector3(56f,0f,0f);
			AnScript a = (AnScript)an3.GetComponent("AnScript");
			a.thischarer = GlobalVar.An3;
			a.yds = yds;
			lastSlot = 3;
		}
		if(GlobalVar.An4 != CharecterEnum.None){
			an4 = (GameObject)Instantiate(anPrefab);
			an4.transform.parent = AnC.transform;
			an4.transform.localPosition = new Vector3(84f,0f,0f);
			AnScript a = (AnScript)an4.GetComponent("AnScript");
			a.thischarer = GlobalVar.An4;
			a.yds = yds;
			lastSlot = 4;
		}
		if(GlobalVar.An5 != CharecterEnum.None){
			an5 = (GameObject)Instantiate(anPrefab);
			an5.transform.parent = AnC.transform;
			an5.transform.localPosition = new Vector3(112f,0f,0f);
			AnScript a = (AnScript)an5.GetComponent("AnScript");
			a.thischarer = GlobalVar.An5;
			a.yds = yds;
			lastSlot = 5;
		}
		
			Vector3 screenPos = thecam.WorldToScreenPoint(transform.position);
			// Screen x -25 places the bar 25 pixels left of the screen edge while keeping its
			// screen height and depth.
			transform.position = thecam.ScreenToWorldPoint(new Vector3(-25f,screenPos.y,screenPos.z));
		if(!GlobalVar.forpad){
			// On phones the YD/RK meter is placed after the last slot. For example, lastSlot 3 gives x
			// = 3×28+36 = 120.
			yds.transform.localPosition = new Vector3((float)lastSlot*28+36, 16.7373f, 0f);
			transform.localScale = new Vector3(1.2f, 1.2f, 1f);
			// Repeats the placement with the same screen point after the scale change.
			transform.position = thecam.ScreenToWorldPoint(new Vector3(-25,screenPos.y,screenPos.z));
			
			magicErea960.SetActiveRecursively(true);
			
		}else{
			
			magicErea.SetActiveRecursively(true);
		}
	}
	
	// Use this for initialization
	void Start () {
		
	}
	void Update () {
		
	}
}
