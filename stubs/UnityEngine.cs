// Stand-in for the Unity engine: only what LauncherScript calls.
using System;

namespace UnityEngine {

	public class MonoBehaviour {
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
	}

	public static class Debug {
		public static void LogError(object message){
			Console.Error.WriteLine(message);
		}
	}
}
