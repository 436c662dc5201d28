/*
 * Builds the phone form of the range picker from the same datetimepicker layout as the dialog
 * fragment and uses DateTimePickerFragment's static helpers for the work. AssignValues fills each
 * date and time picker pair from the parsed extras. On Done, ReadValue rebuilds the two DateTimes,
 * and RangeResult checks and packs them. The screen closes only when RangeResult returns an
 * Intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using EVVOVEL.Common;
using CyvoVo;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Lets the user change a time range: STARTDATE and ENDDATE come in as local times in the
    /// pattern "yyyy-MM-dd HH:mm:ss tt" and go back with Result.Ok as JsonSerializer&lt;DateTime&gt;
    /// text. An end before the start is refused.
    /// </summary>
    [Activity(Label = "DateTimePickerActivity", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class DateTimePickerActivity : Activity
    {
        /// <summary>
        /// Set in OnCreate and read again by SaveClicked, so each pair always refers to the pickers
        /// of the current content view.
        /// </summary>
        private DatePicker startDatePicker, endDatePicker;
        private TimePicker startTimePicker, endTimePicker;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.datetimepicker);
            FindViewById<TextView>(Resource.Id.textView1).Text = ResourceStringConstants.FROM;
            FindViewById<TextView>(Resource.Id.textView2).Text = ResourceStringConstants.TO;
            startDatePicker = FindViewById<DatePicker>(Resource.Id.datePicker1);
            startTimePicker = FindViewById<TimePicker>(Resource.Id.timePicker1);
            endDatePicker = FindViewById<DatePicker>(Resource.Id.datePicker2);
            endTimePicker = FindViewById<TimePicker>(Resource.Id.timePicker2);

            // DateTime.Parse uses the current culture and throws if the extra is missing or cannot
            // be read.
            DateTimePickerFragment.AssignValues(startDatePicker, startTimePicker, DateTime.Parse(Intent.GetStringExtra(ArgumentConstants.STARTDATE)));
            DateTimePickerFragment.AssignValues(endDatePicker, endTimePicker, DateTime.Parse(Intent.GetStringExtra(ArgumentConstants.ENDDATE)));

            Button saveButton = FindViewById<Button>(Resource.Id.saveButton);
            Button cancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            saveButton.Text = ResourceStringConstants.DONE;
            cancelButton.Text = ResourceStringConstants.CANCEL;
            saveButton.Click += SaveClicked;
            // Leaving without Done returns Result.Canceled, so the caller keeps its range.
            cancelButton.Click += (sender, e) => Finish();
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            // ReadValue drops seconds, so a start of 10:15:42 comes back as 10:15:00.
            Intent intent = DateTimePickerFragment.RangeResult(DateTimePickerFragment.ReadValue(startDatePicker, startTimePicker),
                                                               DateTimePickerFragment.ReadValue(endDatePicker, endTimePicker), this);
            // A null result means the end was before the start; RangeResult has already shown its
            // alert, and the pickers stay open for a correction.
            if (intent == null)
            {
                return;
            }

            SetResult(Result.Ok, intent);
            Finish();
        }
    }
}
