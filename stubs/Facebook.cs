// Stand-in for the Facebook SDK (sign-in): one player, and what they post kept in memory.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public delegate void FacebookDelegate(FBResult result);

	public enum HttpMethod { POST }

	public class FBResult
	{
		public string Text, Error;
	}

	public static class FB
	{
		public static bool IsLoggedIn;
		public static readonly List<KeyValuePair<string, WWWForm>> Posts = new List<KeyValuePair<string, WWWForm>>();
		static bool s_initialized;

		public static void Init(System.Action onInitComplete)
		{
			s_initialized = true;
			onInitComplete();
		}

		/// <summary>
		/// No dialog opens here: login succeeds as soon as Init has run, unlike the real SDK's
		/// login dialog.
		/// </summary>
		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = s_initialized;
			callback(IsLoggedIn ? new FBResult { Text = "Logged in with " + scope } : new FBResult { Error = "FB.Init has not run" });
		}

		public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
		{
			if (!IsLoggedIn)
			{
				callback(new FBResult { Error = "Nobody is logged in" });
				return;
			}
			Posts.Add(new KeyValuePair<string, WWWForm>(query, formData));
			callback(new FBResult { Text = method + " " + query });
		}
	}
}
