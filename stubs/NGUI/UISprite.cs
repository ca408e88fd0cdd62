// Stand-in for NGUI's UISprite: draws nothing, keeps the sprite name and colour it is given.
public class UISprite : UIWidget
{
	public string spriteName;
}
