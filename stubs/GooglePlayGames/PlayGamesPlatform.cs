// Stand-in for the Google Play Games plugin: the Social platform that UnityAndroidKit activates.
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		IPlayGamesClient mClient;

		PlayGamesPlatform(IPlayGamesClient client)
		{
			mClient = client;
		}

		public static bool DebugLogEnabled { get { return Logger.DebugLogEnabled; } set { Logger.DebugLogEnabled = value; } }

		public static PlayGamesPlatform Activate()
		{
			PlayGamesPlatform platform = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return mClient.IsAuthenticated(); } }

		public void Authenticate(Action<bool> callback)
		{
			mClient.Authenticate(callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			mClient.SubmitScore(board, score, callback);
		}

		public void ShowLeaderboardUI(string lbId)
		{
			mClient.ShowLeaderboardUI(lbId);
		}

		public void SignOut()
		{
			mClient.SignOut();
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void SignOut();
		void SubmitScore(string lbId, long score, Action<bool> callback);
		void ShowLeaderboardUI(string lbId);
	}

	// The editor's client: it never signs in.
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback)
		{
			Logger.d("DummyClient: no sign-in in the editor");
			callback(false);
		}

		public bool IsAuthenticated()
		{
			return false;
		}

		public void SignOut()
		{
			Logger.d("DummyClient: sign out");
		}

		public void SubmitScore(string lbId, long score, Action<bool> callback)
		{
			callback(false);
		}

		public void ShowLeaderboardUI(string lbId)
		{
			Logger.d("DummyClient: no leaderboard in the editor");
		}
	}
}

namespace GooglePlayGames.Android
{
	using System.Collections.Generic;
	using GooglePlayGames.BasicApi;
	using GooglePlayGames.OurUtils;

	// The phone's client: a local player, and each leaderboard's best submitted score.
	public class AndroidClient : IPlayGamesClient
	{
		bool mAuthenticated;
		Dictionary<string, long> mBest = new Dictionary<string, long>();

		/// <summary>
		/// Signs in at once, with no account or network. The real Play Games client goes through
		/// Google sign-in first.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			mAuthenticated = true;
			Logger.d("AndroidClient: signed in as the local player");
			callback(true);
		}

		public bool IsAuthenticated()
		{
			return mAuthenticated;
		}

		public void SignOut()
		{
			mAuthenticated = false;
			Logger.d("AndroidClient: signed out");
		}

		/// <summary>
		/// In this stub the score is kept only in memory, as the best per board. The real client
		/// sends it to Google's servers.
		/// </summary>
		public void SubmitScore(string lbId, long score, Action<bool> callback)
		{
			if (mAuthenticated && (!mBest.ContainsKey(lbId) || mBest[lbId] < score))
				mBest[lbId] = score;
			Logger.d("AndroidClient: submitted " + score + " to " + lbId);
			callback(mAuthenticated);
		}

		/// <summary>
		/// Only logs the best kept score, where the real client opens the leaderboard screen.
		/// </summary>
		public void ShowLeaderboardUI(string lbId)
		{
			long best;
			mBest.TryGetValue(lbId, out best);
			Logger.d("AndroidClient: leaderboard " + lbId + ", best " + best);
		}
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Logger
	{
		public static bool DebugLogEnabled;

		public static void d(string msg)
		{
			if (DebugLogEnabled)
				Debug.Log(" *** [Play Games Plugin] " + msg);
		}
	}
}
