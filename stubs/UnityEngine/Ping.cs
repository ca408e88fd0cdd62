// Stand-in for Unity's engine: Ping. No network here: it never answers (isDone false, time -1).
namespace UnityEngine
{
	public sealed class Ping
	{
		public Ping(string address) { ip = address; }
		public bool isDone { get { return false; } }
		public int time { get { return -1; } }
		public string ip { get; private set; }
		public void DestroyPing() { }
	}
}
