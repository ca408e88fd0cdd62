// Stand-in for NGUI's UIFilledSprite: a UISprite drawn partly filled; keeps the fill amount (0 to 1).
public class UIFilledSprite : UISprite
{
	public float fillAmount = 1f;
}
