// Stand-in for NGUI's UIWidget: the base of the widgets; draws nothing, keeps its colour.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}
