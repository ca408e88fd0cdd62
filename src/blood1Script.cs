/*
 * A splash that takes a random rotation, fades its sprite alpha from 1 to 0 over 3 s and then
 * destroys itself.
 */
using UnityEngine;

public class blood1Script : MonoBehaviour {
	private Color mycolor;
	private UISprite sprite;
	
	// Use this for initialization
	void Start () {
			transform.Rotate(new Vector3(0,0,Random.Range(0,360)));
			sprite = (UISprite)gameObject.GetComponent("UISprite");
			mycolor = sprite.color;
	// iTween finds HPBar0Tween and vodone1 by name, so renaming either one breaks the fade or the
	// cleanup.
	iTween.ValueTo(gameObject, iTween.Hash("from",1,"to",0,"time",3,"onUpdate","HPBar0Tween","onComplete","vodone1"));
	}
	private void HPBar0Tween(float val) {
			sprite.color = new Color(255f,255f,255f,val);
	}
	private void vodone1() {
			Destroy(gameObject);
	}
	
}
