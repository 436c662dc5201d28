/*
 * Shows the splash theme for about 1.5 seconds on a background thread, then starts
 * LogOnFavoritesActivity and finishes. NoHistory keeps the splash off the back stack.
 */
using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using Obmedor.Core;
using Obmedor.Core.Droid;


namespace EVVOVEL.Droid
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true)]
    public class SplashScreenActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Sleeping on a separate thread keeps the UI thread free while the splash theme is
            // displayed.
            new Thread(new ThreadStart(delegate
            {
                // Simulate a long loading process on application startup.
                Thread.Sleep(1500);
                StartActivity(typeof(LogOnFavoritesActivity));
                Finish();
            })).Start();
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }
    }
}
