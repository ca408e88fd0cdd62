// Stand-in for Unity's engine: GUIText (a text on screen; nothing is drawn).
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
