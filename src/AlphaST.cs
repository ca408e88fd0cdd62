using UnityEngine;

/// <summary>
/// Fades the alpha of a UISprite or tk2dAnimatedSprite on this object.
/// </summary>
public class AlphaST : MonoBehaviour
{
		UISprite th;
		tk2dAnimatedSprite tth;
		Color thcolr;
		// Use this for initialization
		void Start ()
		{
				if (gameObject.GetComponent("UISprite") != null) {
						th = (UISprite)gameObject.GetComponent ("UISprite");
	
						thcolr = th.color;
				} else if (gameObject.GetComponent("tk2dAnimatedSprite") != null) {
						tth = (tk2dAnimatedSprite)gameObject.GetComponent ("tk2dAnimatedSprite");
		
						thcolr = tth.color;

						}



		}
	
		public void turnAlpha (float from, float to, float time)
		{
				iTween.ValueTo (gameObject, iTween.Hash ("from", from, "to", to, "time", time, "onupdate", "opd", "EaseType", "easeInOutQuad"));
		}

		/// <summary>
		/// RGB stays as captured in Start; only alpha changes. UISprite wins if both exist.
		/// </summary>
		void opd (float val)
		{
	
		

				if (th != null) {
						th.color = new Color (thcolr.r, thcolr.g, thcolr.b, val);
				} else if (tth != null) {
						tth.color = new Color (thcolr.r, thcolr.g, thcolr.b, val);
				}
		
		
		}



}
