using System.Collections;
using Facebook;
using UnityEngine;

public class SNSHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
		FB.Init(() => Debug.Log("Facebook initialized"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private FacebookDelegate mCallback = null;
	public void LoginFacebook(FacebookDelegate pCallback) {
		if (!FB.IsLoggedIn)
		{
			// The permissions are one comma-separated string.
			FB.Login("email,publish_actions", pCallback);
		}
		else
		{
			pCallback(new FBResult { Text = "Already logged in" });
		}
	}
	
	public void ShareImage() {
		StartCoroutine(PostScreenshot());
	}

	IEnumerator PostScreenshot() {
		// The screen can be read only once the frame is drawn.
		yield return new WaitForEndOfFrame();
		Texture2D lScreenshot = new Texture2D(Screen.width, Screen.height);
		lScreenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		WWWForm lForm = new WWWForm();
		lForm.AddBinaryData("image", lScreenshot.EncodeToPNG(), "screenshot.png");
		FB.API("me/photos", HttpMethod.POST, pResult => Debug.Log("ShareImage " + (pResult.Error ?? pResult.Text)), lForm);
	}
}
