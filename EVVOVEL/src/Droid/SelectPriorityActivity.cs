/*
 * Edits a list of priority ranges handed in as JSON under SELECTED_ITEM and hands the edited list
 * back the same way. The list is deserialized once into SelectPrioritiesAdapter, which changes it
 * in place, and a long press on a row offers to delete it. The select action serializes the list
 * and returns Result.Ok; home and back return Result.Canceled with no data. OnStop and OnResume
 * apply the same background and auto log-off handling as FilterAlarms.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Model;
using System;
using System.Collections.Generic;
using DataAccess = EVVOVEL.Common.DataAccess;

namespace EVVOVEL.Droid
{
    [Activity(Label = "Select Priorities", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class SelectPriorityActivity : Activity
    {
        ListView SelectPrioritiesList;
        SelectPrioritiesAdapter adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SelectPrioritiesLayout);
            SelectPrioritiesList = FindViewById<ListView>(Resource.Id.selectPrioritiesListView);

            var SelectedItemString = Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM);

            adapter = new SelectPrioritiesAdapter(this,  JsonSerializer<List<PrioritiesModel>>.Deserialize(SelectedItemString));

            SelectPrioritiesList.ItemLongClick += listView_ItemLongClick;

            SelectPrioritiesList.Adapter = adapter;

            ActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        private void listView_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // Deletion is offered only while more than one range exists, so a lone range is never
            // offered for removal.
            if (adapter.ListOfPrioritiesAdded.Count > 1)
            {
                var builder = new AlertDialog.Builder(this);
                View view = LayoutInflater.From(this).Inflate(Resource.Layout.CustomDeleteDialog, null);

                Button cancelDelete = (Button)view.FindViewById(Resource.Id.cancelDelete);
                Button confirmDelete = (Button)view.FindViewById(Resource.Id.confirmDelete);

                builder.SetView(view);
                var dialog = builder.Create();

                dialog.Show();

                cancelDelete.Click += (senderButton, eButton) =>
                {
                    dialog.Cancel();
                };

                confirmDelete.Click += (senderButton, eButton) =>
                {
                    // e.Position is captured at the long press, so the row removed is the one
                    // pressed. NotifyDataSetChanged then rebinds the rows so their button tags
                    // carry the shifted positions.
                    adapter.ListOfPrioritiesAdded.RemoveAt(e.Position);
                    adapter.NotifyDataSetChanged();
                    dialog.Cancel();
                };
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.select_priorities, menu);
            return true;
        }

        public override void OnBackPressed()
        {
            // Home also ends here, so edits held in the adapter are dropped and the caller
            // receives no data.
            this.SetResult(Result.Canceled);
            Finish();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    OnBackPressed();
                    break;

                case Resource.Id.action_select_priorities:
                    var intent = new Intent();

                    // Serializes the adapter's list, the same deserialized list that the picker
                    // dialogs and deletions changed in place.
                    intent.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<List<PrioritiesModel>>.Serialize(adapter.ListOfPrioritiesAdded));
                    this.SetResult(Result.Ok, intent);
                    Finish();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnResume()
        {
            // Same rule as FilterAlarms: Direct logs off at once and Never does not. Any other
            // option logs off once the minutes away exceed AutoLogOffValues at that option's
            // index.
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
                // Cleared whether or not a log-off ran, letting polling resume.
                BootStrapper.AlarmPollingNotAllowed = false;
                BootStrapper.ApplicationInBackground = false;
            }

            base.OnResume();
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
            // Only the top task is asked for. Another package on top means the app is in the
            // background, and the timestamp set here is what OnResume measures from.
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
