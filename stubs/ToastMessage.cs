// Stand-in for the Android toast: writes the message where the device would show it.
using System;

public class ToastMessage {

	public void showToastOnUiThread(string message){
		Console.WriteLine("Toast: " + message);
	}
}
