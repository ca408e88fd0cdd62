// Stand-in for NGUI's UIButton: a UIButtonColor that can be switched off; keeps isEnabled.
public class UIButton : UIButtonColor
{
	public bool isEnabled = true;
}
