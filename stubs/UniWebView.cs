// Stand-in for the UniWebView plug-in, a renderer: keeps what the script sets and the address it
// loads, and draws no page.
using System;

public class UniWebView {

	public Func<UniWebView, bool> OnShouldClose;
	public bool showSpinner;
	public string loadedUrl;

	public void SetShowSpinnerWhileLoading(bool show){
		showSpinner = show;
	}

	public void Load(string url){
		loadedUrl = url;
		Console.WriteLine("Web view loads " + url);
	}
}
