using Android.Content;
using EVVOVEL.Common;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Receives SCREEN_OFF while the main screen is registered for it and logs the user off as an
    /// automatic log-off, so the log-on screen keeps the remembered password. The context must be
    /// the registering Activity, as UIHelper.LogOff casts it to one.
    /// </summary>
    public class HasDeviceGoneToSleep : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            BootStrapper.IsAutomaticLogOff = true;
            UIHelper.LogOff(context);
        }
    }
}
