// Stand-in for NGUI's UISlicedSprite: a UISprite that would be drawn nine-sliced; keeps its values.
public class UISlicedSprite : UISprite
{
}
