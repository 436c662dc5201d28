/*
 * Base Android activity that the app's screens extend, with typed view lookups and a shared
 * log-off path. The two static view stacks are shared by every instance and emptied on log-off.
 * OnStop checks whether another package now owns the top activity; if so, it marks the app as
 * backgrounded, records the time and blocks alarm polling. OnResume later reads those BootStrapper
 * values to decide whether the elapsed time or the chosen option forces an automatic log-off.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Runtime;
using Obmedor.Core;

using EVVOVEL.Common;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Args;

namespace EVVOVEL.Droid
{
    [Activity(Label = "BaseActivity", LaunchMode = LaunchMode.SingleTask)]

    public class BaseActivity : Activity
    {
        /// <summary>
        /// Static, so every activity shares these stacks; only ClearFragmentsAndStack empties them.
        /// </summary>
        protected static Stack<string> customViewStack = new Stack<string>();
        protected static Stack<string> systemViewStack = new Stack<string>();

        protected BaseListFragment customFragment;
        protected BaseListFragment systemFragment;

        protected Fragment alarmFragment;
        protected Fragment customDetailFragment;
        protected Fragment systemDetailFragment;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        protected ImageView GetImageViewById(int id)
        {
            return (ImageView)FindViewById(id);
        }

        protected EditText GetEditTextById(int id)
        {
            return (EditText)FindViewById(id);
        }
        protected TextView GetTextViewById(int id)
        {
            return (TextView)FindViewById(id);
        }

        /// <summary>
        /// If the id is not in the current layout, the lookup yields null and setting Text throws
        /// NullReferenceException.
        /// </summary>
        protected void SetTextViewText(int id, string text)
        {
            GetTextViewById(id).Text = text;
        }

        protected void SetEditTextText(int id, string text)
        {
            this.GetEditTextById(id).Text = text;
        }

        protected string GetEditTextText(int id)
        {
            return this.GetEditTextById(id).Text;
        }

        protected int GetIconIdFromImageView(int imageViewId)
        {
            return 0;
        }

        protected void LogOff()
        {
            // The callback only logs success, and the navigation below does not depend on its
            // result.
            EVVOVELCore.LoginBusiness.LogOff(new UIEventHandler(delegate(object s, UIResponseArgs args)
            {
                if (args.Result.IsSuccess)
                {
                    Logger.Verbose("Successfully Unregistered");
                }
            }));

            Intent quitIntent = new Intent(this, typeof(LogOnFavoritesActivity));
            // ClearTop removes any activities stacked above an existing LogOnFavoritesActivity
            // instead of adding another copy on top.
            quitIntent.SetFlags(ActivityFlags.ClearTop);

            StartActivity(quitIntent);
            ClearFragmentsAndStack();           
            BaseActivity.ClearCookies(this);
            Finish();
        }

        public override void Finish()
        {
            base.Finish();
        }

        public static void ClearFragmentsAndStack()
        {
            customViewStack.Clear();
            systemViewStack.Clear();
        }

        public static void ClearCookies(Context currentContext)
        {
            // The sync manager is created before the cookie manager is used, which older Android
            // versions require.
            CookieSyncManager.CreateInstance(currentContext);
            CookieManager.Instance.RemoveAllCookie();
        }

        protected override void OnStop()
        {
            // Polling is blocked only when the app truly left the foreground, not when switching
            // between its own activities.
            if (HasApplicationEnteredBackground())
            {
                BootStrapper.AlarmPollingNotAllowed = true;
            }
            base.OnStop();
        }

        protected override void OnResume()
        {
            #region code to detect background
            if (BootStrapper.ApplicationInBackground)
            {
                if (BootStrapper.HasLoggedIn)
                {
                    TimeSpan elapsedTimeSpan = DateTime.Now.Subtract(BootStrapper.AutomaticLogOffTimeStamp);
                    // The option's integer value indexes the minute thresholds; for example, with
                    // a threshold of 5 and 6.2 minutes elapsed, isTimeDifference is true.
                    bool isTimeDifference = elapsedTimeSpan.TotalMinutes > SettingsData.AutoLogOffValues[(int)BootStrapper.AutomaticLogOffOption];
                    // Direct forces log-off whatever the elapsed time, while Never (checked below)
                    // prevents it entirely.
                    bool wasUserEvent = BootStrapper.AutomaticLogOffOption == AutoLogOffOption.Direct;

                    Logger.Verbose("wasUserEvent: " + wasUserEvent + " isTimeDifference: " + isTimeDifference);

                    // Polling is re-enabled first and switched off again only if the log-off
                    // branch runs.
                    BootStrapper.AlarmPollingNotAllowed = false;
                    if (BootStrapper.AutomaticLogOffOption != AutoLogOffOption.Never && (wasUserEvent || isTimeDifference))
                    {
                        BootStrapper.IsAutomaticLogOff = true;
                        UIHelper.LogOff(this);
                        Finish();
                        BootStrapper.AlarmPollingNotAllowed = true;
                    }
                }
                // The flag is reset so that later resumes inside the app skip this check until
                // OnStop sets it again.
                BootStrapper.ApplicationInBackground = false;
            }
            #endregion code to detect background
            base.OnResume();
        }

        protected override void OnDestroy()
        {            
            base.OnDestroy();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
        }


        private bool HasApplicationEnteredBackground()
        {
            ActivityManager activityManager = (ActivityManager)this.GetSystemService(ActivityService);

            // Asks for just the topmost task; if its top activity belongs to a different package,
            // the user has left this app.
            IList<ActivityManager.RunningTaskInfo> appTasks = activityManager.GetRunningTasks(1);
            if (null != appTasks[0] && !appTasks[0].TopActivity.PackageName.Equals(this.PackageName))
            {
                BootStrapper.ApplicationInBackground = true;
                // This timestamp is what OnResume subtracts from the current time to measure time
                // spent in the background.
                BootStrapper.AutomaticLogOffTimeStamp = DateTime.Now;
                return true;
            }
            return false;
        }


        public override bool OnCreateOptionsMenu(IMenu menu)
        {            
            // Returning true lets the menu be shown even though no items are added here.
            return true;
        }
    }
}
