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

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Fixed three-row form for alarm text, source name and source ID; each row's EditText writes
    /// into its own field.
    /// </summary>
    class CustomEditFilterAdapter : BaseAdapter
    {
        Context myContext;

        public string alarmText;
        public string sourceName;
        public string source;
        
        EditText editlabelText;
        View[] rows = new View[3];

        public CustomEditFilterAdapter(Context context) : base()
        {
            this.myContext = context;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public void callAlarmActivityWithParameters()
        {
            // The fields hold the last text typed into each row. A row never edited keeps the
            // value EditFilter gave it, null for a new filter.
            AlarmBusiness.AlarmFilterText = alarmText;
            AlarmBusiness.SourceFilterText = source;
            AlarmBusiness.SourceNameFilter = sourceName;
            AlarmBusiness.IsPriorityFilterApplied = AlarmBusiness.IsTimeStampFilterApplied = AlarmBusiness.IsTriggeredTimeFilterApplied = false;

            AlarmBusiness.isAlarmFilterEnabledFromUser = true;

            (this.myContext as Activity).Finish();
        }

        /// <summary>
        /// Each row is inflated once for its field and kept, not recycled, so a handler is never
        /// left attached to a reused row meant for another field, and a re-layout keeps the typed
        /// field with its focus.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (rows[position] != null)
            {
                return rows[position];
            }
            View row = rows[position] = (((Activity)myContext).LayoutInflater).Inflate(Resource.Layout.custom_edit_filter, parent, false);
            
            TextView labelText = (TextView)row.FindViewById(Resource.Id.labelText);

            // This field holds only the most recently built row's EditText.
            editlabelText = (EditText)row.FindViewById(Resource.Id.editlabelText);

            switch (position)
            {
                case 0:
                    labelText.Text = CyvoVo.ResourceStringConstants.ALARMTEXT;
                    editlabelText.Text = alarmText;
                    editlabelText.TextChanged += (sender, e) =>
                    {
                        alarmText = e.Text.ToString();
                    };
                    break;
                case 1:
                    labelText.SetText(Resource.String.alarmsource);
                    editlabelText.Text = sourceName;
                    editlabelText.TextChanged += (sender, e) =>
                    {
                        sourceName = e.Text.ToString();
                    };
                    break;
                case 2:
                    labelText.SetText(Resource.String.sourceid);
                    editlabelText.Text = source;
                    editlabelText.TextChanged += (sender, e) =>
                    {
                        source = e.Text.ToString();
                    };
                    break;
                default:
                    break;
            }
            return row;
        }

        public override int Count { get { return 3; } }
    }
}
