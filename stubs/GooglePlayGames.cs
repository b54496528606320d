// Stand-in for Google Play Games: sign-in and leaderboards kept in memory. A silent sign-in succeeds
// only when already signed in; an interactive one signs in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi { }

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance = new PlayGamesPlatform();
		bool signedIn;
		Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Activate()
		{
			return Instance;
		}

		public bool IsAuthenticated()
		{
			return signedIn;
		}

		public void Authenticate(Action<bool> callback, bool silent = false)
		{
			signedIn = signedIn || !silent;
			callback(signedIn);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn) best[board] = Math.Max(score, best.GetValueOrDefault(board));
			callback(signedIn);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Debug.Log("Leaderboard " + leaderboardId + ": best score " + best.GetValueOrDefault(leaderboardId));
		}
	}
}
