/*
 * Lists the saved alarm filters. Tapping one copies its fields into AlarmBusiness's static filter
 * settings and closes the screen. OnCreate makes sure the filter table exists before reading
 * filters from it, then binds them through CustomFilterAdapter. The new action opens EditFilter
 * and closes this list. OnStop and OnResume share BootStrapper's static flags: leaving for another
 * app records a timestamp and stops alarm polling, and returning may log the user off before
 * polling is allowed again.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using System;
using System.Collections.Generic;
using DataAccess = EVVOVEL.Common.DataAccess;

namespace EVVOVEL.Droid
{
    [Activity(Label = "Filter", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class FilterAlarms : Activity
    {

        ListView FilterListView;
        
        AlarmFilterBusiness FilterBusiness = new AlarmFilterBusiness();

        List<FilterModel> FilterList = new List<FilterModel>();
        CustomFilterAdapter adapter;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.filtermenuactivity);

            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // Must run before GetFilters so the read has a table to query.
            FilterBusiness.CreateAlarmFilterTable();

            FilterList = FilterBusiness.GetFilters();

            FilterListView = FindViewById<ListView>(Resource.Id.filterListView);

            adapter = new CustomFilterAdapter(this, FilterList);

            FilterListView.Adapter = adapter;

            FilterListView.ItemClick += listView_ItemClick;
        }

        private void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Nothing is returned as an activity result; the chosen filter lives only in
            // AlarmBusiness once this finishes.
            ApplyFilter(e.Position);

            Finish();
        }

        private void ApplyFilter(int pos)
        {
            FilterModel filter = adapter.ListOfFilters[pos];

            AlarmBusiness.AlarmFilterText = filter.AlarmText;
            AlarmBusiness.SourceNameFilter = filter.SourceName;
            AlarmBusiness.SourceFilterText = filter.SourceID;

            // Each optional part sets its Applied flag. When a part is unchecked only the flag is
            // cleared, and the earlier priorities or start and end times stay in AlarmBusiness.
            if (filter.IsPriorityChecked)
            {
                AlarmBusiness.IsPriorityFilterApplied = true;
                AlarmBusiness.prioritiesSelected = filter.Priorities;
            }
            else
            {
                AlarmBusiness.IsPriorityFilterApplied = false;
            }

            if (filter.IsTimeStampChecked)
            {
                AlarmBusiness.IsTimeStampFilterApplied = true;
                AlarmBusiness.TimeStampStart = filter.TimeStampStart;
                AlarmBusiness.TimeStampEnd = filter.TimeStampEnd;
            }
            else
            {
                AlarmBusiness.IsTimeStampFilterApplied = false;
            }

            if (filter.IsTriggeredTimeChecked)
            {
                AlarmBusiness.IsTriggeredTimeFilterApplied = true;
                AlarmBusiness.TriggeredTimeStart = filter.TriggeredTimeStart;
                AlarmBusiness.TriggeredTimeEnd = filter.TriggeredTimeEnd;
            }
            else
            {
                AlarmBusiness.IsTriggeredTimeFilterApplied = false;
            }

            // Set after every filter field, to mark that the user picked a filter.
            AlarmBusiness.isAlarmFilterEnabledFromUser = true;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.CreateFilterMenu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    OnBackPressed();
                    break;
                case Resource.Id.action_new:
                    var intent = new Intent(this, typeof(EditFilter));
                    StartActivity(intent);
                    // The list closes as EditFilter opens, so it is read again from the table the
                    // next time this activity is created.
                    Finish();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnResume()
        {
            // Only true after OnStop saw another package on top. Direct logs off at once and Never
            // does not. Any other option logs off only when the minutes since
            // AutomaticLogOffTimeStamp exceed AutoLogOffValues at the option's integer index: with
            // a limit of 5, 6.2 minutes away logs off and 4.9 does not.
            if (BootStrapper.ApplicationInBackground)
            {
                if (BootStrapper.HasLoggedIn)
                {
                    var timespan = System.DateTime.Now.Subtract(BootStrapper.AutomaticLogOffTimeStamp);

                    if (BootStrapper.AutomaticLogOffOption != DataAccess.AutoLogOffOption.Direct &&
                        BootStrapper.AutomaticLogOffOption != DataAccess.AutoLogOffOption.Never &&
                        timespan.TotalMinutes > DataAccess.SettingsData.AutoLogOffValues[(int)BootStrapper.AutomaticLogOffOption])
                    {
                        UIHelper.LogOff(this);
                    }
                    else if (BootStrapper.AutomaticLogOffOption == DataAccess.AutoLogOffOption.Direct &&
                            BootStrapper.AutomaticLogOffOption != DataAccess.AutoLogOffOption.Never)
                    {
                        UIHelper.LogOff(this);
                    }
                }
                // Cleared whether or not a log-off ran, so polling resumes and the next stop is
                // judged afresh.
                BootStrapper.AlarmPollingNotAllowed = false;
                BootStrapper.ApplicationInBackground = false;
            }

            base.OnResume();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        protected override void OnStop()
        {
            if (HasApplicationEnteredBackground())
            {
                BootStrapper.AlarmPollingNotAllowed = true;
            }
            base.OnStop();
        }

        private bool HasApplicationEnteredBackground()
        {
            // Asks for only the most recent task. Another package at its top counts as
            // backgrounded, and the flag and timestamp that OnResume reads are set here as a side
            // effect.
            IList<ActivityManager.RunningTaskInfo> tasks = ((ActivityManager)GetSystemService("activity")).GetRunningTasks(1);

            if (tasks.Count > 0 && !tasks[0].TopActivity.PackageName.Equals(this.PackageName))
            {
                BootStrapper.ApplicationInBackground = true;
                BootStrapper.AutomaticLogOffTimeStamp = System.DateTime.Now;

                return true;
            }

            return false;
        }
    }
}
