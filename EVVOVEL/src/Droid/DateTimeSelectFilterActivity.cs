/*
 * Lets the user pick one date and time, starting from a start or end time passed in the intent,
 * and returns the pick to the caller as a string. OnCreate reads the title, a request code and
 * both bounds, then AssignValues fills the pickers from one bound. Saving combines the pickers
 * into AssignedDateTime and checks it with IsDateTimeValid. A passing value goes back with
 * Result.Ok; a failing one raises an alert and the screen stays open. Back, home and cancel all
 * return Result.Canceled.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Model;
using System;
using Obmedor.Core;
using Obmedor.Core.Notification;

namespace EVVOVEL.Droid
{
    [Activity(Label = "DateTimeSelectFilterActivity", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class DateTimeSelectFilterActivity : Activity
    {
        private DatePicker DP;
        private TimePicker TP;

        private DateTime StartTime;
        private DateTime EndTime;

        /// <summary>
        /// Read from the DATETIMETYPE extra with 999 as the fallback. Codes 998 and 996 use the
        /// start bound; every other value, the fallback included, uses the end bound.
        /// </summary>
        private int RequestCode;

        private DateTime AssignedDateTime;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.datetime_picker);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            this.Title = Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM);

            RequestCode = Intent.GetIntExtra(ArgumentConstants.DATETIMETYPE,999);

            // A missing STARTDATE or ENDDATE extra, or one DateTime.Parse cannot read, makes
            // OnCreate throw here.
            StartTime = DateTime.Parse(Intent.GetStringExtra(ArgumentConstants.STARTDATE));
            EndTime= DateTime.Parse(Intent.GetStringExtra(ArgumentConstants.ENDDATE));

            DP = FindViewById<DatePicker>(Resource.Id.datePickerFilter);

            DP.CalendarViewShown = false;

            TP = FindViewById<TimePicker>(Resource.Id.timepicker);

            AssignValues();

        }

        private void AssignValues()
        {
            if (RequestCode == 998 ||
                RequestCode == 996)
            {
                DP.DateTime = StartTime;
                // TimePicker's CurrentHour and CurrentMinute take Java Integer objects, hence the
                // casts from the int parts.
                TP.CurrentHour = (Java.Lang.Integer)StartTime.Hour;
                TP.CurrentMinute = (Java.Lang.Integer)StartTime.Minute;
            }
            else
            {
                DP.DateTime = EndTime;
                TP.CurrentHour = (Java.Lang.Integer)EndTime.Hour;
                TP.CurrentMinute = (Java.Lang.Integer)EndTime.Minute;
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.datetime_selector, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.actionCancelSelectedTime:
                    OnBackPressed();
                    break;
                case Resource.Id.actionSaveSelectedTime:
                    // DatePicker.Month is zero-based, so one is added: a picker showing March
                    // gives Month 2 and DateTime month 3. Seconds are always zero.
                    AssignedDateTime = new DateTime(DP.Year, DP.Month+1, DP.DayOfMonth, (int)TP.CurrentHour, (int)TP.CurrentMinute, 0);

                    if (IsDateTimeValid())
                    {
                        var intent = new Intent();
                        // The pick goes back as a string under SELECTED_ITEM, so the caller has to
                        // parse it again.
                        intent.PutExtra(ArgumentConstants.SELECTED_ITEM, AssignedDateTime.ToString());
                        this.SetResult(Result.Ok, intent);

                        Finish();
                    }
                    else
                    {
                        // The activity stays open so the user can pick again; AlertHandler only
                        // logs which button was pressed.
                        ObmedorNotification notification = new ObmedorNotification();
                        notification.GenerateAlert(CyvoVo.ResourceStringConstants.FROMDATEGREATER,
                                                  CyvoVo.ResourceStringConstants.VERIFYSELECTEDDATE, 
                                                  CyvoVo.ResourceStringConstants.OK,
                                                  "",
                                                  new System.EventHandler<DialogClickEventArgs>(AlertHandler),
                                                  this);
                    }
                    break;
            }

            return base.OnOptionsItemSelected(item);
        }
        public void AlertHandler(object sender, DialogClickEventArgs clickEventArgs)
        {
            Logger.Verbose("Alert Handler fired**************" + clickEventArgs.Which);
        }

        /// <summary>
        /// Only an end-side pick is checked, and only against StartTime. With StartTime 10:00 and a
        /// pick of 09:30 the same day, Compare is above zero and the result is false; a pick equal
        /// to StartTime passes. Codes 998 and 996 are accepted unchecked.
        /// </summary>
        private bool IsDateTimeValid()
        {
            if (RequestCode == 998 ||
                RequestCode == 996)
            {
                return true;
            }

            if (DateTime.Compare(StartTime, AssignedDateTime) > 0)
            {
                return false;
            }

            return true;
        }

        public override void OnBackPressed()
        {

            // Home and cancel both route here, so every exit except a valid save gives the caller
            // Canceled with no data.
            this.SetResult(Result.Canceled);
            Finish();
        }
    }
}
