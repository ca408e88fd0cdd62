/*
 * Fades the alpha of this object's sprite, a UISprite if present or else a tk2dAnimatedSprite,
 * both found once in Start along with the starting color. turnAlpha runs an iTween value tween
 * whose updates go to opd, which keeps the base RGB and changes only alpha.
 */
using UnityEngine;

public class AlphaST : MonoBehaviour
{
		UISprite uiSprite;
		tk2dAnimatedSprite tkSprite;
		Color baseColor;
		// Use this for initialization
		void Start ()
		{
				if (gameObject.GetComponent("UISprite") != null) {
						uiSprite = (UISprite)gameObject.GetComponent ("UISprite");
	
						baseColor = uiSprite.color;
				} else if (gameObject.GetComponent("tk2dAnimatedSprite") != null) {
						tkSprite = (tk2dAnimatedSprite)gameObject.GetComponent ("tk2dAnimatedSprite");
		
						baseColor = tkSprite.color;

						}



		}
	
		public void turnAlpha (float from, float to, float time)
		{
				// iTween calls opd by name on each update, so renaming that method silently stops
				// the fade.
				iTween.ValueTo (gameObject, iTween.Hash ("from", from, "to", to, "time", time, "onupdate", "opd", "EaseType", "easeInOutQuad"));
		}

		void opd (float val)
		{
	
		

				if (uiSprite != null) {
						uiSprite.color = new Color (baseColor.r, baseColor.g, baseColor.b, val);
				} else if (tkSprite != null) {
						tkSprite.color = new Color (baseColor.r, baseColor.g, baseColor.b, val);
				}
		
		
		}



}
