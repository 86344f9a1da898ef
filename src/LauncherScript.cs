/*
 * On Android, keeps checking the external-storage write permission until it is granted, or opens
 * the settings screen and halts if it is denied. It then initializes Facebook, fetches the
 * deferred app link, and loads the offer page in the web view with the link's query parameters
 * merged in. If startup halted, Start runs again when the app resumes.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using RestSharp.Contrib;
using UnityEngine;
using System.Collections.Specialized;
using System.Linq;

public class LauncherScript : MonoBehaviour {

	public UniWebView webView;
	public String url;
	/// <summary>
	/// Set when startup halts for the settings screen; OnApplicationPause clears it and reruns
	/// Start on resume.
	/// </summary>
	bool stopped;

	const string OFFER_URI = "https://offer.example/";

	void Start(){
		if (Application.platform == RuntimePlatform.Android) {
			List<string> permissions = new List<string> ();
			permissions.Add ("android.permission.WRITE_EXTERNAL_STORAGE");
			if (permissions != null && permissions.Count > 0) {
				// Re-checks after each request and leaves only once no state is ShouldAsk; a
				// Denied state returns instead.
				while (true) {
					var states = AndroidRuntimePermissions.CheckPermissions (permissions.ToArray ());

					var denied = false;
					foreach (AndroidRuntimePermissions.Permission state in states) {
						if (state == AndroidRuntimePermissions.Permission.ShouldAsk) {
							AndroidRuntimePermissions.RequestPermissions (permissions.ToArray ());
							// Don't investigate the other states, user have to accept.
							denied = true;
							break;
						} else if (state == AndroidRuntimePermissions.Permission.Denied) {
							denied = true;
							ToastMessage tm = new ToastMessage ();
							tm.showToastOnUiThread ("Please allow all necessary permissions");
							System.Threading.Thread.Sleep (300);
							AndroidRuntimePermissions.OpenSettings();
							stopped = true;
							return;
						}   
					}
					if (!denied) {
						break;
					}
				} 

			}
		}

		webView.SetShowSpinnerWhileLoading (true);

		// Returning false keeps the web view from closing.
		webView.OnShouldClose += (view) => {
			return false;
		};

		// The deferred link is fetched only after FB.Init completes, through its init callback.
		FB.Init(delegate(){FB.Mobile.FetchDeferredAppLinkData(DeepLinkCallback);},null,null);
	}

	// Back from the settings, a stopped startup goes on.
	public void OnApplicationPause(bool paused){
		if (!paused && stopped) {
			stopped = false;
			Start ();
		}
	}

	private void DeepLinkCallback(IAppLinkResult result){
		if(!String.IsNullOrEmpty(result.TargetUrl)){
			string url = MakeUrl(OFFER_URI,result.TargetUrl);
			webView.Load(url);
			Debug.LogError("Offer URI - "+OFFER_URI+", Fb URI - "+result.TargetUrl+"\nResult URI is "+url);
		} else {
			webView.Load(OFFER_URI);
			Debug.LogError("Empty deep link!");
		}
	}

	private string MakeUrl(string main, string secondary)
	{
		// Keys from the offer URI win: a secondary key is copied, with all its values, only when
		// the offer query lacks it. Example: offer ?a=1 and link ?a=2&b=3 give a=1&b=3.
		var mainQuery = HttpUtility.ParseQueryString(new Uri(main).Query);
		var secondaryQuery = HttpUtility.ParseQueryString(new Uri(secondary).Query);

		var mergedQuery = new NameValueCollection(mainQuery);

		foreach (string key in secondaryQuery)
		{
			if (!mergedQuery.AllKeys.Contains(key))
				foreach (var value in secondaryQuery.GetValues(key))
					mergedQuery.Add(key, value);
		}
			

		// The rebuilt URI takes only scheme, host and path from the offer URI, so its port and
		// fragment are not copied.
		var mainUri = new Uri(main);
		var uri = new UriBuilder
			{
				Scheme = mainUri.Scheme,
				Host = mainUri.Host,
				Path = mainUri.AbsolutePath,
				Query = ToQueryString(mergedQuery)
			};
		return uri.ToString();
	}

	private string ToQueryString(NameValueCollection collection)
	{
		var arr = (from key in collection.AllKeys
			from value in collection.GetValues(key)
			select string.Format("{0}={1}", HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(value))).ToArray();

		return string.Join("&", arr);
	}

}
