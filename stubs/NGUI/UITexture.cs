// Stand-in for NGUI's UITexture: a widget that would draw a texture; draws nothing, keeps the texture it is given.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
