using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Facebook;
using Parse;
using UnityEngine;
using Xunit;

// The stand-ins keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AmazonGameCircleHelperTests
{
	[Fact]
	public void SignInCallsBackOnceSignedIn()
	{
		AmazonGameCircleHelper lHelper = new GameObject().AddComponent<AmazonGameCircleHelper>();
		int lCalls = 0;
		lHelper.SignIn(() => lCalls++);
		Assert.Equal(1, lCalls);
		Assert.True(lHelper.isSignedIn);
	}

	[Fact]
	public void SubmitScoreWithEmptyIdLandsOnLeaderboardID()
	{
		AmazonGameCircleHelper lHelper = new GameObject().AddComponent<AmazonGameCircleHelper>();
		lHelper.LeaderboardID = "best";
		lHelper.SignIn();
		AGSLeaderboardsClient.Scores.Clear();
		lHelper.SubmitScore(string.Empty, 42);
		Assert.Equal(42, AGSLeaderboardsClient.Scores["best"]);
	}
}

public class OguryAdmobTests
{
	[Fact]
	public void StartServesTheInterstitial()
	{
		TextWriter lConsole = Console.Out;
		StringWriter lOutput = new StringWriter();
		Console.SetOut(lOutput);
		new GameObject().AddComponent<OguryAdmob>().gameObject.SendMessage("Start");
		Console.SetOut(lConsole);
		// RemoveEmptyEntries drops the empty piece after the last newline.
		Assert.Equal(new[] { "Start Ogury", "onAdFound", "onAdClosed" }, lOutput.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}
}

public class ParseHelperTests
{
	// Runs a task and the continuations it starts on this thread, so a callback that never comes is seen at once.
	class InlineScheduler : TaskScheduler
	{
		protected override void QueueTask(Task task) { TryExecuteTask(task); }
		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) { return TryExecuteTask(task); }
		protected override IEnumerable<Task> GetScheduledTasks() { return null; }
	}

	[Fact]
	public async Task GetDataParseCallsBackWithTheMatchOrNull()
	{
		ParseObject lSaved = new ParseObject("Level");
		lSaved["name"] = "first";
		await lSaved.SaveAsync();
		ParseHelper lHelper = new GameObject().AddComponent<ParseHelper>();
		List<ParseObject> lFound = new List<ParseObject>();
		foreach (string lName in new[] { "second", "first" })
		{
			// Inside the started task the inline scheduler is current, so work queued on the
			// current scheduler runs at once. The callback has therefore fired by the time the
			// await ends.
			await Task.Factory.StartNew(() => lHelper.GetDataParse("Level", "name", lName, lFound.Add), CancellationToken.None, TaskCreationOptions.None, new InlineScheduler());
		}
		// "second" matches nothing and is expected to give null, then "first" gives the saved
		// object, in that order.
		Assert.Equal(new[] { null, lSaved }, lFound);
	}
}

public class SNSHelperTests
{
	SNSHelper StartHelper()
	{
		FB.IsLoggedIn = false;
		FB.Posts.Clear();
		SNSHelper lHelper = new GameObject().AddComponent<SNSHelper>();
		lHelper.gameObject.SendMessage("Start");
		return lHelper;
	}

	[Fact]
	public void LoginFacebookCallsBackLoggedInOrNot()
	{
		SNSHelper lHelper = StartHelper();
		List<FBResult> lResults = new List<FBResult>();
		lHelper.LoginFacebook(lResults.Add);
		Assert.True(FB.IsLoggedIn);
		lHelper.LoginFacebook(lResults.Add);
		Assert.Equal(2, lResults.Count);
		Assert.All(lResults, pResult => Assert.Null(pResult.Error));
	}

	[Fact]
	public void ShareImagePostsTheScreenToPhotos()
	{
		SNSHelper lHelper = StartHelper();
		lHelper.LoginFacebook(pResult => { });
		lHelper.ShareImage();
		KeyValuePair<string, WWWForm> lPost = Assert.Single(FB.Posts);
		Assert.Equal("me/photos", lPost.Key);
		Assert.Equal(Screen.width * Screen.height * 4, lPost.Value.binaryData["image"].Length);
	}
}
