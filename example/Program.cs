// The start: does the engine's part. It builds the scene, sends Start, runs a few frames, then
// presses each script's buttons once. The stores stay unpaid.
using System.Threading;
using Parse;
using UnityEngine;

// Only this object's position matters: it becomes the controller's m_botPos, and it stays out of
// lScene because it carries no script.
GameObject lBottom = new GameObject("Bottom");
GameObject lBackground = new GameObject("Background");
BackgroundController lController = lBackground.AddComponent<BackgroundController>();
lController.m_backgroundTilePrefab = new GameObject("Tile");
// Both tracks sit on the background object, so its SendMessage reaches them too, but AudioSource
// has no Start or Update, so nothing runs on them.
lController.m_backgroundSounds = new[] { lBackground.AddComponent<AudioSource>(), lBackground.AddComponent<AudioSource>() };
lController.m_botPos = lBottom.transform;
AmazonGameCircleHelper lGameCircle = new GameObject("GameCircle").AddComponent<AmazonGameCircleHelper>();
lGameCircle.LeaderboardID = "best_score";
AmazonIABHelper lAmazonStore = new GameObject("AmazonIAB").AddComponent<AmazonIABHelper>();
IABHelper lStore = new GameObject("IAB").AddComponent<IABHelper>();
OguryAdmob lAds = new GameObject("Ogury").AddComponent<OguryAdmob>();
ParseHelper lParse = new GameObject("Parse").AddComponent<ParseHelper>();
SNSHelper lSns = new GameObject("SNS").AddComponent<SNSHelper>();
GameObject[] lScene = { lBackground, lGameCircle.gameObject, lAmazonStore.gameObject, lStore.gameObject, lAds.gameObject, lParse.gameObject, lSns.gameObject };

// Start goes to every object only after all of them exist and before any Update, the same order
// the engine keeps.
foreach (GameObject lObject in lScene)
{
	lObject.SendMessage("Start");
}
for (int i = 0; i < 5; i++)
{
	// The bottom moves before each round of Update so the background sees the new place: y is
	// -8.8, -7.2, -5.6, -4.0 and -2.4 over the five frames.
	lBottom.transform.position = new Vector3(0, -8.8f + 1.6f * i, 0);
	foreach (GameObject lObject in lScene)
	{
		lObject.SendMessage("Update");
	}
}

lGameCircle.SignIn(() => Debug.Log("GameCircle sign-in done"));
// An empty id is expected to land on LeaderboardID, here best_score, as the GameCircle test
// checks.
lGameCircle.SubmitScore(string.Empty, 120);
lGameCircle.ShowGameCircle();
lAmazonStore.BuyItem("com.velsazo.fireball.removeads");
lAmazonStore.GetPurchaseUpdate();
lStore.StartIabService();
lStore.RemoveAds();
lStore.RestorePurchase();
lStore.StopIabService();

ParseObject lSetting = new ParseObject("Setting");
lSetting["name"] = "admob_time";
lSetting.SaveAsync().Wait();
// The lookup answers through a callback, so the event holds the program here until that callback
// has run.
ManualResetEventSlim lFound = new ManualResetEventSlim();
lParse.GetDataParse("Setting", "name", "admob_time", pObject => { Debug.Log("Parse found " + pObject["name"]); lFound.Set(); });
lFound.Wait();

lSns.LoginFacebook(pResult => Debug.Log("Facebook login: " + (pResult.Error ?? pResult.Text)));
lSns.ShareImage();
