// The start: does Unity's part. First argument: the deferred app link (absent or empty: none);
// a second argument "Denied" makes the device's user deny the storage permission.
using System.Reflection;
using Facebook.Unity;

public static class Program {

	static void Main(string[] args){
		FB.deferredLink = args.Length > 0 ? args[0] : null;
		AndroidRuntimePermissions.userDenies = args.Length > 1 && args[1] == "Denied";
		Launch();
	}

	// Creates the script with its web view, as the scene would, and calls Start as Unity does.
	public static LauncherScript Launch(){
		var launcher = new LauncherScript();
		launcher.webView = new UniWebView();
		typeof(LauncherScript).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(launcher, null);
		return launcher;
	}
}
