/*
 * At Start, sets this object's UISprite to gLanguageStr's result for thetext.
 */
using UnityEngine;

public class getLoactiontextScript : MonoBehaviour {
    UISprite sprite;
    public string thetext;
    void Start()
    {
        sprite = (UISprite)gameObject.GetComponent("UISprite");
        sprite.spriteName = GlobalVar.gLanguageStr(thetext);
    }


}
