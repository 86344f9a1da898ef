/*
 * Runs the launcher through Program.Launch against the stubs and checks the loaded offer address,
 * the spinner, the close handler and the denial messages. Stub state is static and shared, so each
 * test starts from the reset below.
 */
using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class LauncherTests {

	/// <summary>
	/// xUnit builds a fresh instance for each test, so this resets the static platform and
	/// permission stubs before every one.
	/// </summary>
	public LauncherTests(){
		Application.platform = RuntimePlatform.Android;
		AndroidRuntimePermissions.state = AndroidRuntimePermissions.Permission.ShouldAsk;
		AndroidRuntimePermissions.userDenies = false;
	}

	[Fact]
	public void DeepLinkQueryLandsInOffer(){
		// The expected address keeps the query values but encodes the space in "x y" as "+".
		FB.deferredLink = "myapp://open?a=1&b=x y";
		var view = Program.Launch().webView;
		Assert.Equal("https://offer.example/?a=1&b=x+y", view.loadedUrl);
		Assert.True(view.showSpinner);
		Assert.False(view.OnShouldClose(view));
	}

	[Fact]
	public void EmptyLinkLoadsOfferAsItIs(){
		FB.deferredLink = "";
		Assert.Equal("https://offer.example/", Program.Launch().webView.loadedUrl);
	}

	[Fact]
	public void DenialStopsStartupAndOnlyAndroidIsAsked(){
		FB.deferredLink = "";
		AndroidRuntimePermissions.userDenies = true;
		var output = new StringWriter();
		// Stdout is captured so the toast and settings stub messages can be asserted.
		Console.SetOut(output);
		var launcher = Program.Launch();
		Assert.Null(launcher.webView.loadedUrl);
		Assert.Contains("Toast: Please allow all necessary permissions", output.ToString());
		Assert.Contains("The app's settings open", output.ToString());

		// Denial is still set, yet an iPhone launch is expected to load the offer.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.Equal("https://offer.example/", Program.Launch().webView.loadedUrl);

		Application.platform = RuntimePlatform.Android;
		// Granting and then resuming the paused launcher is expected to load the offer.
		AndroidRuntimePermissions.state = AndroidRuntimePermissions.Permission.Granted;
		launcher.OnApplicationPause(false);
		Assert.Equal("https://offer.example/", launcher.webView.loadedUrl);
	}
}
