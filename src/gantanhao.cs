using UnityEngine;
using System.Collections;

/// <summary>
/// Makes the object pulse forever between 60% and 100% of its starting scale, 0.3 s each way.
/// </summary>
public class gantanhao : MonoBehaviour {
	private Vector3 startScale;
	// Use this for initialization
	void Awake () {
		startScale = transform.localScale;
	}
	/// <summary>
	/// Awake has kept the starting scale before the first OnEnable.
	/// </summary>
	void OnEnable (){
		StartCoroutine(pulse());
	}
	IEnumerator pulse(){
		iTween.ScaleTo(gameObject,startScale * 0.6f, 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(gameObject,startScale, 0.3f);
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(pulse());
	}
}
