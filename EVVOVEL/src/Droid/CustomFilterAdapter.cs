/*
 * Shows the saved filters as a list of names, each with a detail button. GetView reuses recycled
 * rows through a view holder stored as a tag on the row, attaches the shared click handler to the
 * detail button, and tags that button with the row's position. The click handler reads that
 * position and builds a dialog with the filter's fields and three buttons. One closes the dialog.
 * One deletes the filter from the database and from the list, then refreshes the rows. One sends
 * the filter as JSON to EditFilter and finishes the host. The context is cast to Activity for
 * inflating, starting and finishing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using System;
using System.Collections.Generic;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Lists saved filters by name; the detail button opens a dialog to view, delete or edit a
    /// filter.
    /// </summary>
    public class CustomFilterAdapter : BaseAdapter
    {
        Context myContext;

        /// <summary>
        /// Holds the list passed in, not a copy, so a removal here changes what Count and every row
        /// see.
        /// </summary>
        public List<FilterModel> ListOfFilters;

        /// <summary>
        /// Caches the row's views so a recycled row skips FindViewById; it derives from
        /// Java.Lang.Object so SetTag can store it.
        /// </summary>
        protected class FilterItemRow : Java.Lang.Object
        {
            public TextView Name;
            public Button DetailButton;
        }
        
        public CustomFilterAdapter(Context context, List<FilterModel> listOfFilters) : base()
        {
            this.myContext = context;

            this.ListOfFilters = listOfFilters;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        /// <summary>
        /// Fills itemRow from a recycled row's tag, or inflates and tags a new row; both values are
        /// passed by ref so the caller gets them back.
        /// </summary>
        private void InstantiateFilterRow(ViewGroup parent, ref FilterItemRow itemRow, ref View row)
        {
            if (row != null)
            {
                // Keyed by the layout id, the same key used when the holder was stored, so the
                // lookup finds it.
                itemRow = (FilterItemRow)row.GetTag(Resource.Layout.custom_filter_row);
            }
            else
            {
                // A context that is not an Activity makes this cast throw InvalidCastException.
                LayoutInflater inflater = ((Activity)this.myContext).LayoutInflater;
                row = inflater.Inflate(Resource.Layout.custom_filter_row, parent, false);

                itemRow = new FilterItemRow();
                itemRow.Name = (TextView)row.FindViewById(Resource.Id.filterNameTextView);
                itemRow.DetailButton = (Button)row.FindViewById(Resource.Id.filterDetailButton);

                row.SetTag(Resource.Layout.custom_filter_row, itemRow);
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;

            FilterItemRow itemRow = null;

            InstantiateFilterRow(parent, ref itemRow, ref row);

            // The same method is removed and then added, so a recycled button ends up with one
            // handler whatever position it served before.
            if (itemRow.DetailButton.HasOnClickListeners)
            {
                itemRow.DetailButton.Click -= detailButtonClick;
            }

            itemRow.DetailButton.Click += detailButtonClick;

            // The position is re-tagged on every bind because recycled rows show different
            // filters.
            itemRow.DetailButton.SetTag(Resource.Layout.custom_filter_row, new TagForPosition(position));

            // The position indexes ListOfFilters directly, so it has to stay below Count.
            itemRow.Name.Text = ListOfFilters[position].Name;

            return row;
        }

        public void detailButtonClick(object sender, EventArgs e)
        {
            // The position is read when the click happens. Later deletions shift the indexes, and
            // the dialog's handlers use this value.
            TagForPosition positionTag = (TagForPosition)((Button)sender).GetTag(Resource.Layout.custom_filter_row);
            int position = positionTag.Position;

            var builder = new AlertDialog.Builder(this.myContext);
            View view = LayoutInflater.From(this.myContext).Inflate(Resource.Layout.customfilterdialog, null);

            Button confirmDeleteButton = (Button)view.FindViewById(Resource.Id.confirmDeleteButton);
            Button cancelDeleteButton = (Button)view.FindViewById(Resource.Id.cancelDeleteButton);
            Button closeButton = (Button)view.FindViewById(Resource.Id.closeButton);

            TextView nameTW = (TextView)view.FindViewById(Resource.Id.filterNameDisplay);
            TextView alarmTextTW = (TextView)view.FindViewById(Resource.Id.alarmTextFilterDisplay);
            TextView sourceIDTW = (TextView)view.FindViewById(Resource.Id.sourceIdFilterDisplay);
            TextView sourceNameTW = (TextView)view.FindViewById(Resource.Id.sourceNameFilterDisplay);
            TextView priorityTW = (TextView)view.FindViewById(Resource.Id.priorityFilterDisplayRange);
            TextView timeStampTW = (TextView)view.FindViewById(Resource.Id.timeStampFilterDisplay);
            TextView triggeredTimeTW = (TextView)view.FindViewById(Resource.Id.triggeredTimeFilterDisplay);

            nameTW.Text = ListOfFilters[position].Name;
            alarmTextTW.Text = ListOfFilters[position].AlarmText;
            sourceIDTW.Text = ListOfFilters[position].SourceID;
            sourceNameTW.Text = ListOfFilters[position].SourceName;
            // Builds "from - to" pairs joined by ", ". For example, ranges 0–100 and 500–1000 give
            // "0 - 100, 500 - 1000", and an empty list leaves the text blank.
            string prioritiesText = "";

            foreach (PrioritiesModel model in ListOfFilters[position].Priorities)
            {
                prioritiesText += model.FromPriority.ToString() + " - " + model.ToPriority.ToString();

                // FindIndex finds the first element Equal to the model, so duplicate ranges may
                // fail to match the last item and leave a stray separator.
                if (ListOfFilters[position].Priorities.FindIndex(item => item.Equals(model)) != (ListOfFilters[position].Priorities.Count - 1))
                {
                    prioritiesText += ", ";
                }
            }

            priorityTW.Text = prioritiesText;

            // The date fields are filled only for checked ranges and stay blank otherwise.
            if (ListOfFilters[position].IsTimeStampChecked == true)
            {
                timeStampTW.Text = ListOfFilters[position].TimeStampStart.ToString() + "\n" + ListOfFilters[position].TimeStampEnd.ToString();
            }

            if (ListOfFilters[position].IsTriggeredTimeChecked == true)
            {
                triggeredTimeTW.Text = ListOfFilters[position].TriggeredTimeStart.ToString() + "\n" + ListOfFilters[position].TriggeredTimeEnd.ToString();
            }

            builder.SetView(view);
            var dialog = builder.Create();

            // The button handlers are attached after Show, which still works because their clicks
            // are handled on the UI thread after this method returns.
            dialog.Show();

            // Only dismisses the dialog; the filter and the list stay unchanged.
            closeButton.Click += (senderButton, eButton) =>
            {
                dialog.Cancel();
            };

            confirmDeleteButton.Click += (senderButton, eButton) =>
            {
                AlarmFilterBusiness alarmFilterBusiness = new AlarmFilterBusiness();
                // Deleted by name, so filter names act as the database key.
                alarmFilterBusiness.DeleteFilter(ListOfFilters[position].Name);

                // The list is shared with the activity, which reads the same list to apply
                // filters.
                ListOfFilters.RemoveAt(position);

                // Without this call the list view keeps its old row count and could bind an index
                // that was removed.
                NotifyDataSetChanged();

                dialog.Cancel();

            };

            // Despite its name, this button opens the filter in EditFilter as JSON and closes the
            // list.
            cancelDeleteButton.Click += (senderButton, eButton) =>
            {

                var intent = new Intent(myContext, typeof(EditFilter));
                
                // EditFilter receives a JSON copy of the filter, so edits made there do not touch
                // this list.
                String serializedFilter = JsonSerializer<FilterModel>.Serialize(ListOfFilters[position]);

                intent.PutExtra(ArgumentConstants.SELECTED_ITEM, serializedFilter);

                (this.myContext as Activity).StartActivity(intent);

                (this.myContext as Activity).Finish();

            };
        }

        public override int Count
        {
            get
            {
                // Reads the live list, so after a deletion and NotifyDataSetChanged the list shows
                // one fewer row.
                return this.ListOfFilters.Count;
            }
        }

        /// <summary>
        /// Stored as a tag on the detail button so the click handler can recover the row; it
        /// derives from Java.Lang.Object because SetTag requires one.
        /// </summary>
        protected class TagForPosition : Java.Lang.Object
        {
            public int Position;
            
            public TagForPosition(int pos)
            {
                this.Position = pos;
            }
        }
    }
}
