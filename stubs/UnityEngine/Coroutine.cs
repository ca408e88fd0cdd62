// Stand-in for Unity's engine: YieldInstruction, Coroutine, WaitForSeconds.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		// What the routine waits for.
		internal int resumeFrame;
		internal double resumeTime = double.NegativeInfinity;
		internal Coroutine waitFor;
		internal Coroutine() { }
	}
}
