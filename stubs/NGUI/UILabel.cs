// Stand-in for NGUI's UILabel: draws nothing, keeps the text and colour it is given.
public class UILabel : UIWidget
{
	public string text = "";
}
