// Stand-in for NGUI's UIScrollBar: draws nothing, keeps its scroll value (0 to 1).
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public float scrollValue;
}
