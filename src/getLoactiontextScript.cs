using UnityEngine;

/// <summary>
/// Replaces this object's sprite with the localized image for the key in thetext.
/// </summary>
public class getLoactiontextScript : MonoBehaviour {
    UISprite tx;
    public string thetext;
    void Start()
    {
        tx = (UISprite)gameObject.GetComponent("UISprite");
        tx.spriteName = GlobalVar.gLanguageStr(thetext);
    }


}
