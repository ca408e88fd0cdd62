// Stand-in for NGUI's UIRoot: the root of a UI tree; scales nothing, keeps whether it scales automatically.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public bool automatic;
}
