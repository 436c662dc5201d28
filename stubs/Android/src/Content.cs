// A stand-in for the Android API: Android.Content.
using System.Collections.Generic;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			if (name == ConnectivityService)
				return new Android.Net.ConnectivityManager();
			return null;
		}

		// Sticky broadcasts are not kept by the stand-in, so a null receiver gets null.
		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			return null;
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public class IntentFilter : Java.Lang.Object
	{
		public IntentFilter(string action)
		{
			Actions.Add(action);
		}

		public List<string> Actions { get; } = new List<string>();
	}

	public class Intent : Java.Lang.Object
	{
		public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

		public bool GetBooleanExtra(string name, bool defaultValue)
		{
			object value;
			return Extras.TryGetValue(name, out value) && value is bool ? (bool)value : defaultValue;
		}
	}
}
