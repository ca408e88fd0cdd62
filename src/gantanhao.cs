using UnityEngine;
using System.Collections;

/// <summary>
/// Makes the object pulse forever between 60% and 100% of its starting scale, 0.3 s each way.
/// </summary>
public class gantanhao : MonoBehaviour {
	private Vector3 nowScale;
	// Use this for initialization
	void Start () {
		nowScale = transform.localScale;
	}
	/// <summary>
	/// OnEnable can run before Start on the first enable, so nowScale may still be zero for that
	/// first pulse.
	/// </summary>
	void OnEnable (){
		StartCoroutine(refreshValue());
	}
	IEnumerator refreshValue(){
		iTween.ScaleTo(gameObject,nowScale * 0.6f, 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(gameObject,nowScale, 0.3f);
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(refreshValue());
	}
}
