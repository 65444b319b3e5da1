/*
 * Wraps Amazon GameCircle for a Unity game: Awake subscribes to service, sign-in and leaderboard
 * events and then initializes the client. SignIn, ShowGameCircle and SubmitScore do nothing unless
 * the service reports ready. SignIn stores a callback that OnSignedInStateChangedHandle runs once
 * the player signs in, and isSignedIn keeps the latest state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using velsazo.iap;
using Random = UnityEngine.Random;
using System.Diagnostics;

public class AmazonGameCircleHelper : MonoBehaviour
{
	public VelsazoLib.VelsazoCallback signInCallback = null;
	public string LeaderboardID;
	public bool isSignedIn = false;
	
	void Awake()
	{
		// Keeps this object, and so its event subscriptions, alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
		AGSClient.ServiceReadyEvent += serviceReadyHandler;
		AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;
		AGSPlayerClient.OnSignedInStateChangedEvent += OnSignedInStateChangedHandle;
		bool isSandboxMode = true;
		bool enableServiceCallsOnInit = false;
		bool enablePopUps = false;
		AGSClient.Init(isSandboxMode, enableServiceCallsOnInit, enablePopUps);
		
		AGSLeaderboardsClient.SubmitScoreSucceededEvent += submitScoreSucceeded;
		AGSLeaderboardsClient.SubmitScoreFailedEvent += submitScoreFailed;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}


	public void SignIn(VelsazoLib.VelsazoCallback callback = null)
	{
		if(AGSClient.IsServiceReady())
		{
			// Each call replaces the stored callback; when the service isn't ready the callback is
			// dropped.
			signInCallback = callback;
			AGSClient.ShowSignInPage();
		}
	}


	public void ShowGameCircle()
	{
		if(AGSClient.IsServiceReady())
		{
			AGSClient.ShowGameCircleOverlay();
		}
	}
	
	public void SubmitScore(string leaderboardID, int score)
	{
		if(AGSClient.IsServiceReady())
		{
			// Only an empty id falls back to the LeaderboardID field; a null id is passed on
			// unchanged.
			if(leaderboardID == string.Empty)
			{
				leaderboardID = LeaderboardID;
			}
			
			AGSLeaderboardsClient.SubmitScore(leaderboardID, score, 0);
		}
	}
	
	void submitScoreSucceeded(string leaderboardId)
	{
		UnityEngine.Debug.Log("Submit score success");
	}
	
	void submitScoreFailed(string leaderboardId, string error)
	{
		UnityEngine.Debug.Log("Submit score failed");
	}

	void serviceNotReadyHandler (string error)
	{
		UnityEngine.Debug.Log("Service is not ready");
	}

	void serviceReadyHandler ()
	{
		UnityEngine.Debug.Log("Service is ready");
	}
	
	void OnSignedInStateChangedHandle(bool pIsSignedIn)
	{
		UnityEngine.Debug.Log("Is SignedIn = "+pIsSignedIn);
		isSignedIn = pIsSignedIn;
		// The callback is never cleared, so every later sign-in runs it again.
		if(pIsSignedIn && signInCallback!=null)
		{
			signInCallback();
		}
	}
}
