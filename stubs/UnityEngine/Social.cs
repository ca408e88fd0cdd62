// Stand-in for Unity's engine: Social (sign-in and leaderboards). Sign-in is refused unless the
// host's own call set signInAllowed; then Authenticate signs in. ReportScore answers whether the
// player is signed in, and keeps each report it takes (board, score) for the host to read.
using System;
using System.Collections.Generic;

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
			public bool authenticated { get { return signedIn; } }
			public string id { get { return "0"; } }
			public UserState state { get { return signedIn ? UserState.Online : UserState.Offline; } }
			public void Authenticate(Action<bool> callback)
			{
				signedIn = signInAllowed;
				if (callback != null) callback(signedIn);
			}
		}

		// The host's handles: whether sign-in is accepted, whether the player signed in, the reports taken.
		public static bool signInAllowed;
		public static bool signedIn;
		public static List<KeyValuePair<string, long>> reports = new List<KeyValuePair<string, long>>();

		static readonly ILocalUser user = new LocalUser();
		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn) reports.Add(new KeyValuePair<string, long>(board, score));
			if (callback != null) callback(signedIn);
		}
	}
}
