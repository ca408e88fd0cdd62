// Stand-in for Unity's engine: Animation and AnimationState. States are made by name on first use;
// Play and CrossFade set the current clip. No clip plays and no animation event fires.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The clip Play or CrossFade last started, or null.
		public string current { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) { s = new AnimationState(); s.name = name; states[name] = s; }
				return s;
			}
		}

		public bool Play(string animation) { Begin(animation); return true; }
		public void CrossFade(string animation) { Begin(animation); }
		public void CrossFade(string animation, float fadeLength) { Begin(animation); }

		void Begin(string animation)
		{
			_ = this[animation];
			current = animation;
		}

		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }

		internal override void OnCloned(Component original)
		{
			states = new Dictionary<string, AnimationState>();
			foreach (var kv in ((Animation)original).states)
				states[kv.Key] = new AnimationState { name = kv.Value.name, speed = kv.Value.speed };
		}
	}
}
