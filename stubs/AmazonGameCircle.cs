// Stand-in for Amazon GameCircle (sign-in and leaderboards): one player on this device, scores kept in memory.
using System;
using System.Collections.Generic;

public static class AGSClient
{
	public static Action ServiceReadyEvent;
	public static Action<string> ServiceNotReadyEvent;
	static bool s_ready;

	public static void Init(bool isSandboxMode, bool enableServiceCallsOnInit, bool enablePopUps)
	{
		s_ready = true;
		ServiceReadyEvent?.Invoke();
	}

	public static bool IsServiceReady()
	{
		return s_ready;
	}

	public static void ShowSignInPage()
	{
		AGSPlayerClient.isSignedIn = true;
		AGSPlayerClient.OnSignedInStateChangedEvent?.Invoke(true);
	}

	// There is no screen here to draw the overlay on.
	public static void ShowGameCircleOverlay()
	{
	}
}

public static class AGSPlayerClient
{
	public static Action<bool> OnSignedInStateChangedEvent;
	public static bool isSignedIn;
}

public static class AGSLeaderboardsClient
{
	public static Action<string> SubmitScoreSucceededEvent;
	public static Action<string, string> SubmitScoreFailedEvent;
	// The signed-in player's best score on each leaderboard.
	public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

	public static void SubmitScore(string leaderboardId, long score, int scoreContext)
	{
		if (!AGSPlayerClient.isSignedIn || string.IsNullOrEmpty(leaderboardId))
		{
			SubmitScoreFailedEvent?.Invoke(leaderboardId, "No player signed in or no leaderboard id");
			return;
		}
		long lBest;
		if (!Scores.TryGetValue(leaderboardId, out lBest) || score > lBest)
		{
			Scores[leaderboardId] = score;
		}
		SubmitScoreSucceededEvent?.Invoke(leaderboardId);
	}
}
