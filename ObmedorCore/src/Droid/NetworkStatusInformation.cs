/*
 * Reports whether the Android device has network access, checking the active connection first and
 * USB tethering second.
 */
using Android.App;
using Android.Content;
using Android.Net;

namespace Obmedor.Core.Droid
{
	public class NetworkStatusInformation : Obmedor.Core.WebService.INetworkStatusInformation
	{
		/// <summary>
		/// Holds no resources, so there is nothing to release.
		/// </summary>
		public void Dispose()
		{
		}

		public static bool IsConnectedToNetwork()
		{
			ConnectivityManager connectivityManager
				= (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);

			NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
			if ((activeConnection != null) && activeConnection.IsConnected)
			{
				return true;
			}

			// A null receiver makes RegisterReceiver return the last sticky USB state broadcast
			// without registering anything; null means none was sent.
			Intent tetheringIntent = Application.Context
				.RegisterReceiver(null, new IntentFilter("android.hardware.usb.action.USB_STATE"));

			if (tetheringIntent == null)
				return false;

			// "connected" only tells that a cable is attached; "rndis" that USB tethering carries a network.
			bool tetheringEnabled = tetheringIntent
				.GetBooleanExtra("connected",
				false) && tetheringIntent.GetBooleanExtra("rndis", false);

			if (tetheringEnabled)
				return true;

			return false;

		}
	}

}
