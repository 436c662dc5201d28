/*
 * Android helpers shared by activities: logging off and returning to the log-on screen, switching
 * the custom/system tab fragment to its dual view, and setting a text view's text by id. LogOff
 * and DisplayDualView cast the given context to an Activity, so they must be called with one.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using EVVOVEL.Common;
using EVVOVELCore;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Args;
using Obmedor.Core.WebService;

namespace EVVOVEL.Droid
{
    public class UIHelper
    {
        public static void LogOff(Context currentContext)
        {
            // The callback only logs on success, and nothing below waits for it, so the local
            // session is cleared whatever the server replies.
            LoginBusiness.LogOff((s, e) =>
            {
                if (e.Result.IsSuccess)
                {
                    Obmedor.Core.Logger.Verbose("Successfully Unregistered");
                }
            });
            AlarmBusiness.StopAlarmPolling();
            CustomSystemBusiness.StopCustomPollTimer();
            AlarmBusiness.isAlarmFilterEnabledFromUser = false;
            BootStrapper.Cookie = string.Empty;
            Intent intent = new Intent(currentContext, typeof(LogOnFavoritesActivity));
            // ClearTask with NewTask starts the log-on activity in a fresh task with the earlier
            // activities removed, so Back cannot return to the logged-in screens.
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            ((Android.App.Activity)currentContext).StartActivity(intent);
            BootStrapper.HasLoggedIn = false;
            BootStrapper.SBOVersion = 0.0f;
            BaseActivity.ClearFragmentsAndStack();
            BaseActivity.ClearCookies(currentContext);
            ((Android.App.Activity)currentContext).Finish();
        }
        
        /// <summary>
        /// Switches to the dual view only from the normal state.
        /// </summary>
        public static void DisplayDualView(Context currentContext)
        {
            // The fragment in fragment_container must be a CustomSystemTabFragment, or this cast
            // throws.
            CustomSystemTabFragment customFragment = (CustomSystemTabFragment)((Android.App.Activity)currentContext).FragmentManager.FindFragmentById(Resource.Id.fragment_container);
            if (customFragment.GetExpandCollapseState() == StringConstantsCommon.NORMAL_STATE)
                customFragment.ShowDualView();             
        }
        /// <summary>
        /// This method used to set the value of the text view
        /// </summary>
        /// <param name="id"></param>
        /// <param name="text"></param>
        public static void SetTextViewText(int id, String text, Android.App.Activity activity)
        {
            TextView textView = GetTextViewById(id, activity);

            if (textView != null)
                textView.Text = text;           
        }

        /// <summary>
        /// Get TextView object by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static TextView GetTextViewById(int id,Android.App.Activity activity)
        {
            // FindViewById returns null when the id is not in the activity's layout;
            // SetTextViewText checks for that before writing.
            return (TextView)activity.FindViewById(id);
        }
    }
}
