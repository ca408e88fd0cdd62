// Stand-in for NGUI's UIButtonColor: the button colour on hover and press, with the game's own
// addition turnable(bool), which turns the button's look on or off. Nothing is drawn; the state is kept.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	// The state last given to turnable; a button starts turned on.
	public bool isTurnable = true;

	public void turnable(bool f)
	{
		isTurnable = f;
	}
}
