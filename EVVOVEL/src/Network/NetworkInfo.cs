/*
 * Reports whether the device is currently connected to a network, by delegating to
 * NetworkStatusInformation.
 */
using Obmedor.Core.Droid;
namespace EVVOVEL.Network
{
    public class NetworkInfo
    {
        public bool NetworkStatus()
        {
            return NetworkStatusInformation.IsConnectedToNetwork();
        }
    }
}
