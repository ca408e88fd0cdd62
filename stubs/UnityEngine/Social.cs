// Stand-in for Unity's engine: Social (sign-in and leaderboards). Never authenticated:
// Authenticate and ReportScore answer false.
using System;

namespace UnityEngine.SocialPlatforms
{
	public enum UserState { Online = 0, OnlineAndAway = 1, OnlineAndBusy = 2, Offline = 3, Playing = 4 }

	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		UserState state { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }
			public string id { get { return "0"; } }
			public UserState state { get { return UserState.Offline; } }
			public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
		}

		static readonly ILocalUser user = new LocalUser();
		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { if (callback != null) callback(false); }
	}
}
