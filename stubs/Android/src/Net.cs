// A stand-in for the Android API: Android.Net, the device's network state.
namespace Android.Net
{
	public class ConnectivityManager : Java.Lang.Object
	{
		// Set by the device: whether the network is switched on.
		public static bool NetworkOn = true;

		public NetworkInfo ActiveNetworkInfo
		{
			get { return NetworkOn ? new NetworkInfo() : null; }
		}
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected
		{
			get { return ConnectivityManager.NetworkOn; }
		}
	}

	public class Uri : Java.Lang.Object
	{
	}
}

namespace Android.Net.Http
{
	public class SslError : Java.Lang.Object
	{
	}
}
