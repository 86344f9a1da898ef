// Stand-in for the Facebook SDK: initialises at once and hands back the deferred app link that
// is set here (null: none).
using System;

namespace Facebook.Unity {

	public interface IAppLinkResult {
		string TargetUrl { get; }
	}

	public static class FB {

		public static string deferredLink;

		public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse){
			onInitComplete();
		}

		public static class Mobile {
			public static void FetchDeferredAppLinkData(Action<IAppLinkResult> callback){
				callback(new AppLinkResult());
			}
		}

		class AppLinkResult : IAppLinkResult {
			public string TargetUrl { get { return deferredLink; } }
		}
	}
}
