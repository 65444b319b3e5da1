using Facebook;
using UnityEngine;

public class SNSHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private FacebookDelegate mCallback = null;
	public void LoginFacebook(FacebookDelegate pCallback) {
		// If the user is already logged in, pCallback is never invoked.
		if (!FB.IsLoggedIn)
		{
			// The permissions are one comma-separated string.
			FB.Login("email,publish_actions", pCallback);
		}
	}
	
	public void ShareImage() {
	}
}
