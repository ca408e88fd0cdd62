// Stand-in for 2D Toolkit's tk2dSprite: draws nothing, keeps its colour, sprite id and sprite scale.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int spriteId;
	// The sprite's own scale (not the transform's).
	public Vector3 scale = new Vector3(1f, 1f, 1f);
}
