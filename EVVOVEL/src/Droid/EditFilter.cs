/*
 * Keeps one working FilterModel in the filter field. OnCreate builds it new, with a 0 to 1000
 * priority range and both time ranges running from today to tomorrow, or reads it from JSON and
 * remembers its name. While editing, only its four dates change: each date button starts
 * DateTimeSelectFilterActivity with a request code, and OnActivityResult writes the returned text
 * back before ShowDates redraws the buttons. Priorities live as text, written by FormatPriorities
 * and parsed by ReadPriorities. SaveClicked builds a fresh FilterModel from the views, the adapter
 * and the dates, then inserts it or updates it under the old name.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyvoVo;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using Obmedor.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Creates a filter, or edits the one given as JSON in SELECTED_ITEM. The three text rows come
    /// from CustomEditFilterAdapter, the priority ranges are typed as "from - to, ..." or picked in
    /// SelectPriorityActivity, and each end of the two time ranges in DateTimeSelectFilterActivity.
    /// </summary>
    [Activity(Label = "Filter", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class EditFilter : BaseActivity
    {
        /// <summary>
        /// Each request code is also a case label in OnActivityResult, so all five must stay
        /// distinct for a result to reach the right field.
        /// </summary>
        const int PriorityRequestCode = 995;
        // DateTimeSelectFilterActivity reads 996 and 998 as a start, any other code as an end.
        const int TimeStampStartRequestCode = 996;
        const int TimeStampEndRequestCode = 997;
        const int TriggeredTimeStartRequestCode = 998;
        const int TriggeredTimeEndRequestCode = 999;

        // Holds the time ranges while editing; the other fields are read from the views on save.
        FilterModel filter;
        // Null for a new filter, else the stored name UpdateFilter replaces.
        string nameBeforeEditing;

        /// <summary>
        /// Holds the alarm text, source name and source for its rows. SaveClicked reads these three
        /// fields from the adapter, not from filter, when it builds the saved model.
        /// </summary>
        CustomEditFilterAdapter adapter;
        EditText filterName;
        EditText priorities;
        CheckBox priorityCheckBox;
        CheckBox timeStampCheckBox;
        CheckBox triggeredTimeCheckBox;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.editFilter);

            ActionBar.Title = ResourceStringConstants.FILTER;
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            var selectedItem = Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM);
            // No extra means a new filter, and nameBeforeEditing then stays null.
            if (selectedItem == null)
            {
                filter = new FilterModel();
                // The default range covers every value CheckPriorityValue accepts, 0 to 1000.
                filter.Priorities = new List<PrioritiesModel> { new PrioritiesModel(0, 1000) };
                filter.TimeStampStart = filter.TriggeredTimeStart = DateTime.Today;
                // For example, on a screen opened on any day, both ranges run from that day's
                // midnight to the next midnight.
                filter.TimeStampEnd = filter.TriggeredTimeEnd = DateTime.Today.AddDays(1);
            }
            else
            {
                filter = JsonSerializer<FilterModel>.Deserialize(selectedItem);
                // Saved so that SaveClicked can tell an edit from a new filter and still has the
                // stored name after a rename.
                nameBeforeEditing = filter.Name;
            }

            adapter = new CustomEditFilterAdapter(this);
            adapter.alarmText = filter.AlarmText;
            adapter.sourceName = filter.SourceName;
            adapter.source = filter.SourceID;
            FindViewById<ListView>(Resource.Id.NewFilterListViewID).Adapter = adapter;

            filterName = FindViewById<EditText>(Resource.Id.saveFilterEditTextID);
            filterName.Hint = ResourceStringConstants.FILTERNAMETEXT;
            filterName.Text = filter.Name;

            priorityCheckBox = FindViewById<CheckBox>(Resource.Id.filterPriorityCheckBox);
            priorityCheckBox.Text = ResourceStringConstants.PRIORITIES;
            priorityCheckBox.Checked = filter.IsPriorityChecked;
            priorities = FindViewById<EditText>(Resource.Id.PrioritySelectedPrioritiesTextID);
            // For example, ranges (0, 100) and (500, 600) show as "0 - 100, 500 - 600".
            priorities.Text = FormatPriorities(filter.Priorities);
            var selectPriorities = FindViewById<Button>(Resource.Id.PrioritySelectPropertiesButtonID);
            selectPriorities.Text = ResourceStringConstants.SELECTPRIORITIES;
            selectPriorities.Click += SelectPrioritiesClicked;

            timeStampCheckBox = FindViewById<CheckBox>(Resource.Id.TimestampCheckBox);
            timeStampCheckBox.Text = ResourceStringConstants.TIMESTAMP;
            timeStampCheckBox.Checked = filter.IsTimeStampChecked;
            triggeredTimeCheckBox = FindViewById<CheckBox>(Resource.Id.TriggeredTimeCheckBox);
            triggeredTimeCheckBox.Text = ResourceStringConstants.TRIGGEREDTIME;
            triggeredTimeCheckBox.Checked = filter.IsTriggeredTimeChecked;
            SetTextViewText(Resource.Id.TimestampStarttextView, ResourceStringConstants.START);
            SetTextViewText(Resource.Id.TimestampEndtextView, ResourceStringConstants.END);
            SetTextViewText(Resource.Id.TriggeredTimeStarttextView, ResourceStringConstants.START);
            SetTextViewText(Resource.Id.TriggeredTimeEndtextView, ResourceStringConstants.END);

            // The handlers read filter when clicked, not now, so each picker opens with the range
            // as it stands after earlier picks; either button passes both ends of its range.
            FindViewById<Button>(Resource.Id.TimestampStartTExt).Click += (sender, e) =>
                SelectDateTime(TimeStampStartRequestCode, ResourceStringConstants.TIMESTAMP, filter.TimeStampStart, filter.TimeStampEnd);
            FindViewById<Button>(Resource.Id.TimestampEndTExt).Click += (sender, e) =>
                SelectDateTime(TimeStampEndRequestCode, ResourceStringConstants.TIMESTAMP, filter.TimeStampStart, filter.TimeStampEnd);
            FindViewById<Button>(Resource.Id.TriggeredTimeStartTExt).Click += (sender, e) =>
                SelectDateTime(TriggeredTimeStartRequestCode, ResourceStringConstants.TRIGGEREDTIME, filter.TriggeredTimeStart, filter.TriggeredTimeEnd);
            FindViewById<Button>(Resource.Id.TriggeredTimeEndTExt).Click += (sender, e) =>
                SelectDateTime(TriggeredTimeEndRequestCode, ResourceStringConstants.TRIGGEREDTIME, filter.TriggeredTimeStart, filter.TriggeredTimeEnd);
            ShowDates();

            var save = FindViewById<Button>(Resource.Id.SaveFilterButtonID);
            save.Text = ResourceStringConstants.DONE;
            save.Click += SaveClicked;
            // Applies the three texts once, without storing a filter.
            var filterWithoutSaving = FindViewById<Button>(Resource.Id.FilterWithoutSavingID);
            filterWithoutSaving.Text = ResourceStringConstants.APPLYFILTER;
            filterWithoutSaving.Click += (sender, e) => adapter.callAlarmActivityWithParameters();
            var cancel = FindViewById<Button>(Resource.Id.SaveFilterCancelID);
            cancel.Text = ResourceStringConstants.CANCEL;
            // Finishing drops every change, since nothing is stored before SaveClicked.
            cancel.Click += (sender, e) => Finish();
        }

        private void ShowDates()
        {
            // The buttons show DateTime.ToString() in the current culture, the same text form that
            // SelectDateTime passes out and OnActivityResult reads back with DateTime.Parse.
            FindViewById<Button>(Resource.Id.TimestampStartTExt).Text = filter.TimeStampStart.ToString();
            FindViewById<Button>(Resource.Id.TimestampEndTExt).Text = filter.TimeStampEnd.ToString();
            FindViewById<Button>(Resource.Id.TriggeredTimeStartTExt).Text = filter.TriggeredTimeStart.ToString();
            FindViewById<Button>(Resource.Id.TriggeredTimeEndTExt).Text = filter.TriggeredTimeEnd.ToString();
        }

        private void SelectDateTime(int requestCode, string title, DateTime start, DateTime end)
        {
            var intent = new Intent(this, typeof(DateTimeSelectFilterActivity));
            intent.PutExtra(ArgumentConstants.SELECTED_ITEM, title);
            // The request code also travels as DATETIMETYPE, besides being the request code of the
            // result.
            intent.PutExtra(ArgumentConstants.DATETIMETYPE, requestCode);
            intent.PutExtra(ArgumentConstants.STARTDATE, start.ToString());
            intent.PutExtra(ArgumentConstants.ENDDATE, end.ToString());
            StartActivityForResult(intent, requestCode);
        }

        private void SelectPrioritiesClicked(object sender, EventArgs e)
        {
            // Null means ReadPriorities has already shown a toast for bad text, so the picker does
            // not open.
            var ranges = ReadPriorities();
            if (ranges == null)
            {
                return;
            }
            // SelectPriorityActivity offers Add only on a row, so it needs one range to start.
            if (ranges.Count == 0)
            {
                ranges.Add(new PrioritiesModel(0, 1000));
            }

            var intent = new Intent(this, typeof(SelectPriorityActivity));
            // The list goes as JSON, and the same form comes back under SELECTED_ITEM in
            // OnActivityResult.
            intent.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<List<PrioritiesModel>>.Serialize(ranges));
            StartActivityForResult(intent, PriorityRequestCode);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // A cancelled picker leaves the dates and the priority text as they were.
            if (resultCode != Result.Ok)
            {
                return;
            }

            // Every result carries its value under SELECTED_ITEM: a JSON range list for
            // priorities, or date text for the four time fields.
            var selectedItem = data.GetStringExtra(ArgumentConstants.SELECTED_ITEM);
            switch (requestCode)
            {
                case PriorityRequestCode:
                    var ranges = JsonSerializer<List<PrioritiesModel>>.Deserialize(selectedItem);
                    // Picked ranges only replace the text; ReadPriorities parses and checks them
                    // again when saving.
                    priorities.Text = FormatPriorities(ranges);
                    break;
                case TimeStampStartRequestCode:
                    filter.TimeStampStart = DateTime.Parse(selectedItem);
                    break;
                case TimeStampEndRequestCode:
                    filter.TimeStampEnd = DateTime.Parse(selectedItem);
                    break;
                case TriggeredTimeStartRequestCode:
                    filter.TriggeredTimeStart = DateTime.Parse(selectedItem);
                    break;
                case TriggeredTimeEndRequestCode:
                    filter.TriggeredTimeEnd = DateTime.Parse(selectedItem);
                    break;
            }
            // Runs after every result, including the priority one, where the dates are unchanged.
            ShowDates();
        }

        // Written as CustomFilterAdapter shows a filter's ranges, and read back by ReadPriorities.
        private static string FormatPriorities(List<PrioritiesModel> ranges)
        {
            // An empty list gives an empty string, which ReadPriorities reads back as no ranges.
            return string.Join(", ", ranges.Select(p => p.FromPriority + " - " + p.ToPriority));
        }

        /// <summary>
        /// Reads the typed ranges, e.g. "0 - 100, 500 - 600". Shows the first fault and returns
        /// null; an empty field gives an empty list.
        /// </summary>
        private List<PrioritiesModel> ReadPriorities()
        {
            var ranges = new List<PrioritiesModel>();
            // Empty or blank text is not an error here; SaveClicked refuses it only when the
            // priorities box is checked.
            if (string.IsNullOrWhiteSpace(priorities.Text))
            {
                return ranges;
            }

            // For example, "0 - 100, 500 - 600" splits into "0 - 100" and " 500 - 600", and then
            // each piece splits at '-' into two parts that keep their spaces. A trailing comma
            // leaves an empty piece with one part, which fails as an invalid range.
            foreach (string range in priorities.Text.Split(','))
            {
                string[] values = range.Split('-');
                // A piece without exactly one '-', such as "5" or "1-2-3", is an invalid range.
                // Otherwise the from value is checked before the to value, and the first message
                // wins.
                string message = values.Length != 2 ? ResourceStringConstants.INVALIDPRIORITYRANGE : CheckPriorityValue(values[0]) ?? CheckPriorityValue(values[1]);
                // int.Parse accepts the surrounding spaces of the untrimmed parts. For example,
                // "600 - 500" passes both value checks but fails here.
                if (message == null && int.Parse(values[0]) > int.Parse(values[1]))
                {
                    message = ResourceStringConstants.FROMPRIORITYGREATER;
                }
                if (message != null)
                {
                    // One bad piece discards the whole list, so no partial ranges reach the
                    // caller.
                    ShowToastMessage(message);
                    return null;
                }
                // Equal ends, such as "7 - 7", form a range of one value.
                ranges.Add(new PrioritiesModel(int.Parse(values[0]), int.Parse(values[1])));
            }
            return ranges;
        }

        /// <summary>
        /// Priorities run from 0 to 1000, as in SelectPriorityActivity's picker.
        /// </summary>
        private string CheckPriorityValue(string value)
        {
            value = value.Trim();
            if (value.Length == 0)
            {
                return ResourceStringConstants.EMPTYPRIORITYVALUE;
            }
            // Only ASCII digits pass, so "+5" and "1.5" are refused before any parse.
            if (!value.All(c => c >= '0' && c <= '9'))
            {
                return ResourceStringConstants.DIGITVALIDATIONMESSAGE;
            }
            // The length test runs first, so a long digit string such as "99999999999" is refused
            // before int.Parse could overflow. "1001" fails the value test, while "0999" passes as
            // 999.
            if (value.Length > 4 || int.Parse(value) > 1000)
            {
                return ResourceStringConstants.PRIORITYVALUELIMIT;
            }
            return null;
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            var name = filterName.Text.Trim();
            var filterBusiness = new AlarmFilterBusiness();
            if (name.Length == 0)
            {
                ShowToastMessage(ResourceStringConstants.ENTERFILTERNAME);
                return;
            }
            // Keeping the name of an edited filter does not count as a clash with itself. The
            // comparison is exact, so names that differ only in case are both accepted.
            if (name != nameBeforeEditing && filterBusiness.GetFilters().Exists(item => item.Name == name))
            {
                ShowToastMessage(ResourceStringConstants.FILTERNAMETAKEN);
                return;
            }

            // The text is checked even when the priorities box is unchecked, so bad text blocks
            // saving either way.
            var ranges = ReadPriorities();
            if (ranges == null)
            {
                return;
            }
            if (priorityCheckBox.Checked && ranges.Count == 0)
            {
                ShowToastMessage(ResourceStringConstants.EMPTYPRIORITYVALUE);
                return;
            }

            // Only the dates come from filter; the name, texts, ranges and three check states are
            // taken from the views and the adapter as they are now.
            var item = new FilterModel(name, adapter.alarmText, adapter.source, adapter.sourceName, ranges,
                filter.TimeStampStart, filter.TimeStampEnd, filter.TriggeredTimeStart, filter.TriggeredTimeEnd,
                priorityCheckBox.Checked, timeStampCheckBox.Checked, triggeredTimeCheckBox.Checked);
            if (nameBeforeEditing == null)
            {
                filterBusiness.InsertFilter(item);
            }
            else
            {
                // Passes the name from before editing, which differs from item.Name after a
                // rename.
                filterBusiness.UpdateFilter(item, nameBeforeEditing);
            }
            Logger.Verbose("Filter saved: " + name);

            // Back to the list, which reads the filters again.
            StartActivity(new Intent(this, typeof(FilterAlarms)));
            // Finishing after starting the list takes this screen off the back stack, so Back does
            // not return to it.
            Finish();
        }

        private void ShowToastMessage(string message)
        {
            Toast.MakeText(this, message, ToastLength.Short).Show();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Up acts as Back, and the base result is still returned.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
