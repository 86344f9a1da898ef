// Stand-in for the AndroidRuntimePermissions plug-in and the device's user: a permission is to
// be asked for until requested, then granted, or denied when the user is set to deny.
using System;

public static class AndroidRuntimePermissions {

	public enum Permission { Denied, Granted, ShouldAsk }

	public static bool userDenies;
	public static Permission state = Permission.ShouldAsk;

	public static Permission[] CheckPermissions(string[] permissions){
		return Array.ConvertAll(permissions, permission => state);
	}

	public static void RequestPermissions(string[] permissions){
		state = userDenies ? Permission.Denied : Permission.Granted;
	}

	public static void OpenSettings(){
		Console.WriteLine("The app's settings open");
	}
}
