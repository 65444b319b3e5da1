/*
 * Initializes the WPresage SDK on Start and requests an interstitial, passing a handler whose
 * callbacks only log whether an ad was found, not found or closed.
 */
using UnityEngine;

public class OguryAdmob : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("Start Ogury");
		WPresage.Initialize();
		WHandlerImpl impl = new WHandlerImpl();
		WPresage.AdToServe("interstitial", impl);
	}

	public class WHandlerImpl : WPresage.IADHandler
	{
		public void OnAdNotFound() {
			Debug.Log("onAdNotFound");
		}

		public void OnAdFound() {
			Debug.Log("onAdFound");
		}

		public void OnAdClosed() {
			Debug.Log("onAdClosed");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
