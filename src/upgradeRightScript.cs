/*
 * Manages four tabs of the upgrade screen, each a clip view kept under its parent, part1 to part4.
 * Awake measures where each view sits relative to BaseCamera, then returns the views to their
 * parts. changPart shows one tab by moving its view under BaseCamera at that measured offset and
 * deactivating the other parts. preDisable puts every view back under its part.
 */
using UnityEngine;

public class upgradeRightScript : MonoBehaviour {

	public GameObject part1;
	public GameObject part2;
	public GameObject part3;
	public GameObject part4;
	public GameObject BaseCamera;
	public UIDraggablePanel LeonidasSkillClipView;	
	public GameObject ArmiesClipView;
	public GameObject ItemsClipView;
	public GameObject CastleClipView;
	public UIScrollBar leoscr;
	public UIScrollBar armscr;
	public UIScrollBar casscr;
	public UIScrollBar itmscr;	
	private Vector3 leoPos;
	private Vector3 armPos;
	private Vector3 casPos;
	private Vector3 itmPos;
	void Awake (){
		// Setting parent keeps world position, so the local position read under BaseCamera is each
		// view's offset from the camera at Awake.
		LeonidasSkillClipView.transform.parent = BaseCamera.transform;
		ArmiesClipView.transform.parent = BaseCamera.transform;
		CastleClipView.transform.parent = BaseCamera.transform;
		ItemsClipView.transform.parent = BaseCamera.transform;
		leoPos = LeonidasSkillClipView.transform.localPosition; 
		armPos = ArmiesClipView.transform.localPosition;
		casPos = CastleClipView.transform.localPosition;
		itmPos = ItemsClipView.transform.localPosition;
		LeonidasSkillClipView.transform.parent = part1.transform;
		ArmiesClipView.transform.parent = part2.transform;
		CastleClipView.transform.parent = part3.transform;
		ItemsClipView.transform.parent = part4.transform;
	}
	void OnEnable (){}
	public void preDisable(){
		// Every scroll bar returns to 0, so the next visit starts unscrolled.
		leoscr.scrollValue = 0f;
		armscr.scrollValue = 0f;
		casscr.scrollValue = 0f;
		itmscr.scrollValue = 0f;
		// Back under its part, each view follows that part's active state again.
		LeonidasSkillClipView.transform.parent = part1.transform;
		ArmiesClipView.transform.parent = part2.transform;
		CastleClipView.transform.parent = part3.transform;
		ItemsClipView.transform.parent = part4.transform;
	}
	/// <summary>
	/// Flags 1 to 4 pick Leonidas skills, armies, castle or items; any other value only resets the
	/// scroll bars.
	/// </summary>
	public void changPart(int flag){
		leoscr.scrollValue = 0f;
		armscr.scrollValue = 0f;
		casscr.scrollValue = 0f;
		itmscr.scrollValue = 0f;
		if(flag == 1){
			// The chosen view is restored to its measured camera offset. The others go back under
			// their parts before those parts are deactivated, so they hide along with them.
			LeonidasSkillClipView.transform.parent = BaseCamera.transform;
			LeonidasSkillClipView.transform.localPosition = leoPos;
			part1.SetActive(true);
			ArmiesClipView.transform.parent = part2.transform;
			part2.SetActive(false);
			CastleClipView.transform.parent = part3.transform;
			part3.SetActive(false);
			ItemsClipView.transform.parent = part4.transform;
			part4.SetActive(false);
		}else if(flag == 2){
			LeonidasSkillClipView.transform.parent = part1.transform;
			part1.SetActive(false);
			ArmiesClipView.transform.parent = BaseCamera.transform;
			ArmiesClipView.transform.localPosition = armPos;
			part2.SetActive(true);
			CastleClipView.transform.parent = part3.transform;
			part3.SetActive(false);
			ItemsClipView.transform.parent = part4.transform;
			part4.SetActive(false);
		}else if(flag == 3){
			LeonidasSkillClipView.transform.parent = part1.transform;
			part1.SetActive(false);
			ArmiesClipView.transform.parent = part2.transform;
			part2.SetActive(false);
			CastleClipView.transform.parent = BaseCamera.transform;
			CastleClipView.transform.localPosition = casPos;
			part3.SetActive(true);
			ItemsClipView.transform.parent = part4.transform;
			part4.SetActive(false);
		}else if(flag == 4){
			LeonidasSkillClipView.transform.parent = part1.transform;
			part1.SetActive(false);
			ArmiesClipView.transform.parent = part2.transform;
			part2.SetActive(false);
			CastleClipView.transform.parent = part3.transform;
			part3.SetActive(false);
			ItemsClipView.transform.parent = BaseCamera.transform;
			ItemsClipView.transform.localPosition = itmPos;
			part4.SetActive(true);
		}
	}
}
