/*
 * A coin that destroys itself after 10 s unless collected. got() is a coroutine that counts the
 * coin once in GlobalVar.collectedGlod, plays a sound, floats the coin up 4 units and stops its
 * animation. It then grows the coin and steps its alpha down to 0 before destroying it, about 0.8
 * s in all.
 */
using UnityEngine;
using System.Collections;

public class goldsSpriteScript : MonoBehaviour {
		private Vector3 raytas;
		private Camera uicamera;
		private Camera maincamra;
		public GameObject yd;
		public tk2dAnimatedSprite thissprie;
		private Color tcolor;
		private Vector3 newec;
		private RaycastHit hit;
		private bool isCollecting;
		private bool isget;
		private int layerMask = 1 << 9;

		void Awake(){
				uicamera = (Camera)GameObject.Find("UICamera").GetComponent("Camera");
				maincamra = (Camera)GameObject.Find("Main Camera").GetComponent("Camera");
				StartCoroutine(expire());
				// The original tint is kept so the fade changes only alpha.
				tcolor = thissprie.color;
				layerMask = 1 << 9;
				isCollecting = false;
				isget = false;
		}
		public IEnumerator got(){
			gameObject.layer = 0;
			// isget makes repeated calls do nothing beyond the layer change, so a coin counts only
			// once.
			if(!isget){
				GlobalVar.collectedGlod ++ ;
				isget = true;
				NGUITools.PlaySound(GlobalVar.SdPikeupCoin);
				// isCollecting stops the 10 s timeout from destroying the coin in the middle of its
				// animation.
				isCollecting = true;
				iTween.MoveTo(gameObject,   new Vector3(transform.position.x,   transform.position.y + 4.0f,   transform.position.z),   0.5f);
				thissprie.Stop();
				yield return new WaitForSeconds(0.5f);
				// The 0.4 s grow starts at 0.5 s, while the alpha steps end and destroy the coin
				// at 0.8 s.
				iTween.ScaleTo(gameObject,   new Vector3(3.0f,   3.0f,   1.0f),   0.4f);
				thissprie.color = new Color(tcolor.r,   tcolor.g,   tcolor.b,   0.8f);
				yield return new WaitForSeconds(0.1f);
				thissprie.color = new Color(tcolor.r,   tcolor.g,   tcolor.b,   0.3f);
				yield return new WaitForSeconds(0.1f);
				thissprie.color = new Color(tcolor.r,   tcolor.g,   tcolor.b,   0.15f);
				yield return new WaitForSeconds(0.1f);
				thissprie.color = new Color(tcolor.r,   tcolor.g,   tcolor.b,   0.0f);
				Destroy(gameObject);
			}
		}
		
		IEnumerator expire (){
			yield return new WaitForSeconds(10);
			if(!isCollecting){
				Destroy(gameObject);
			}
		}
}
