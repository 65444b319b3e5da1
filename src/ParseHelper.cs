using System;
using Parse;
using UnityEngine;

public class ParseHelper : MonoBehaviour {
	public static int RESPONSE_CODE_GET_ADMOBTIME_SUCCESS = 1;
	public static int RESPONSE_CODE_GET_ADMOBTIME_ERROR = 2;
	public static int RESPONSE_CODE_GET_BANNER_ADMOB_SETTING_SUCCESS = 3;
	public static int RESPONSE_CODE_GET_BANNER_ADMOB_SETTING_ERROR = 4;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public System.Action<ParseObject> mCallbackData = null;
	/// <summary>
	/// Looks up the first object whose pKey field equals pValue in class pClassName.
	/// </summary>
	public void GetDataParse(string pClassName, string pKey, string pValue, System.Action<ParseObject> pCallback) {
		var query = ParseObject.GetQuery(pClassName).WhereEqualTo(pKey, pValue);
		// The callback runs inside the task continuation, not in this call.
		query.FirstAsync().ContinueWith(t =>
		{
			ParseObject obj = t.IsFaulted ? null : t.Result;
			// A failed query, or one with no match, calls back with null; a null callback produces no call.
			if (pCallback != null) {
				pCallback.Invoke(obj);
			}
		});
	}
}
