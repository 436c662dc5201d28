using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using CyvoVo;
using Obmedor.Core.Notification;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Dialog form of DateTimePickerActivity for a tablet: STARTDATE and ENDDATE come in the
    /// Arguments, and the target fragment's OnActivityResult gets Result.Ok with both as
    /// JsonSerializer&lt;DateTime&gt; text, or with DISMISS when the dialog is cancelled.
    /// </summary>
    public class DateTimePickerFragment : DialogFragment
    {
        private DatePicker startDatePicker, endDatePicker;
        private TimePicker startTimePicker, endTimePicker;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.datetimepicker, container, false);
            rootView.FindViewById<TextView>(Resource.Id.textView1).Text = ResourceStringConstants.FROM;
            rootView.FindViewById<TextView>(Resource.Id.textView2).Text = ResourceStringConstants.TO;
            startDatePicker = rootView.FindViewById<DatePicker>(Resource.Id.datePicker1);
            startTimePicker = rootView.FindViewById<TimePicker>(Resource.Id.timePicker1);
            endDatePicker = rootView.FindViewById<DatePicker>(Resource.Id.datePicker2);
            endTimePicker = rootView.FindViewById<TimePicker>(Resource.Id.timePicker2);

            AssignValues(startDatePicker, startTimePicker, DateTime.Parse(Arguments.GetString(ArgumentConstants.STARTDATE)));
            AssignValues(endDatePicker, endTimePicker, DateTime.Parse(Arguments.GetString(ArgumentConstants.ENDDATE)));

            Button saveButton = rootView.FindViewById<Button>(Resource.Id.saveButton);
            Button cancelButton = rootView.FindViewById<Button>(Resource.Id.cancelButton);
            saveButton.Text = ResourceStringConstants.DONE;
            cancelButton.Text = ResourceStringConstants.CANCEL;
            saveButton.Click += SaveClicked;
            cancelButton.Click += (sender, e) =>
            {
                SendDismiss();
                Dismiss();
            };
            return rootView;
        }

        /// <summary>
        /// Touching outside or Back cancels the dialog; the target then enables its date button
        /// again and keeps its range.
        /// </summary>
        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            SendDismiss();
        }

        private void SendDismiss()
        {
            var intent = new Intent();
            intent.PutExtra(ArgumentConstants.DISMISS, ArgumentConstants.DISMISS);
            TargetFragment.OnActivityResult(TargetRequestCode, Result.Ok, intent);
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            Intent intent = RangeResult(ReadValue(startDatePicker, startTimePicker), ReadValue(endDatePicker, endTimePicker), Activity);
            if (intent == null)
            {
                return;
            }

            TargetFragment.OnActivityResult(TargetRequestCode, Result.Ok, intent);
            Dismiss();
        }

        /// <summary>
        /// The result both pickers give: the range as JsonSerializer&lt;DateTime&gt; text. An end
        /// before the start is refused with an alert, and gives null.
        /// </summary>
        internal static Intent RangeResult(DateTime startDate, DateTime endDate, Context context)
        {
            if (DateTime.Compare(startDate, endDate) > 0)
            {
                new ObmedorNotification().GenerateAlert(ResourceStringConstants.FROMDATEGREATER, ResourceStringConstants.VERIFYSELECTEDDATE,
                                                        ResourceStringConstants.OK, "", (s, args) => { }, context);
                return null;
            }

            var intent = new Intent();
            intent.PutExtra(ArgumentConstants.STARTDATE, JsonSerializer<DateTime>.Serialize(startDate));
            intent.PutExtra(ArgumentConstants.ENDDATE, JsonSerializer<DateTime>.Serialize(endDate));
            return intent;
        }

        internal static void AssignValues(DatePicker datePicker, TimePicker timePicker, DateTime value)
        {
            datePicker.DateTime = value;
            timePicker.CurrentHour = (Java.Lang.Integer)value.Hour;
            timePicker.CurrentMinute = (Java.Lang.Integer)value.Minute;
        }

        /// <summary>
        /// DatePicker months are zero-based; seconds are set to zero.
        /// </summary>
        internal static DateTime ReadValue(DatePicker datePicker, TimePicker timePicker)
        {
            return new DateTime(datePicker.Year, datePicker.Month + 1, datePicker.DayOfMonth, (int)timePicker.CurrentHour, (int)timePicker.CurrentMinute, 0);
        }
    }
}
