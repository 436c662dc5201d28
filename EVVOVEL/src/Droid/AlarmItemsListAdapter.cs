/*
 * Turns the fragment's list of alarm events into rows of two kinds: headers with an upper-cased
 * title, and alarm rows colored by alarm state that gain priority and source text on tablets.
 * Recycled rows are reused through holder objects kept as view tags, keyed by layout id. The row
 * at PositionOfItemSelected is painted blue and the whole list disabled. When
 * InvokeHighlightHandler is set, a one-shot timer restores the row's state color after 300 ms and
 * enables the list again. Colors are parsed once from BootStrapper settings in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Droid
{
    class AlarmItemsListAdapter : Android.Widget.BaseAdapter<AlarmEventModel>
    {
        private Context mContext;
        private int layoutResourceId;
        /// <summary>
        /// When true, the next draw of the selected row schedules the highlight reset;
        /// HighlightHandler clears it, so the reset is scheduled once per resume.
        /// </summary>
        public bool InvokeHighlightHandler;
        public ListView AlarmListView;
        /// <summary>
        /// Holds only the latest one-shot timer; each scheduled highlight reset replaces it.
        /// </summary>
        private Timer delay;
        private Color AlarmBackgroundColor;
        private Color AlarmTextColor;
        private Color ResetAlarmBackgroundColor;
        private Color ResetAlarmTextColor;
        private Color AcknowledgedAlarmBackgroundColor;
        private Color AcknowledgedAlarmTextColor;

        /// <summary>
        /// Index into Data of the row to highlight; -1 means none.
        /// </summary>
        public int PositionOfItemSelected = -1;

        /// <summary>
        /// The fragment replaces this list on every update, and Count and GetView read it directly.
        /// </summary>
        public List<AlarmEventModel> Data = new List<AlarmEventModel>();

        public AlarmItemsListAdapter(Context context, int resourceId,
                                                                List<AlarmEventModel> objects)
        {
            mContext = context;
            layoutResourceId = resourceId;
            this.Data = objects;
            // Color.ParseColor throws on a color string it cannot parse, so a bad setting makes
            // the constructor fail.
            AlarmBackgroundColor = Color.ParseColor(BootStrapper.AlarmBackgroundColor);
            AlarmTextColor = Color.ParseColor(BootStrapper.AlarmTextColor);
            ResetAlarmBackgroundColor = Color.ParseColor(BootStrapper.ResetAlarmBackgroundColor);
            ResetAlarmTextColor = Color.ParseColor(BootStrapper.ResetAlarmTextColor);
            AcknowledgedAlarmBackgroundColor = Color.ParseColor(BootStrapper.AcknowledgedAlarmBackgroundColor);
            AcknowledgedAlarmTextColor = Color.ParseColor(BootStrapper.AcknowledgedAlarmTextColor);
        }

        public override long GetItemId(int position)
        {
            // Ids are just positions, so they do not follow an alarm when the list changes.
            return position;
        }

        public override int Count
        {
            get { return Data.Count; }
        }

        public override AlarmEventModel this[int index]
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Reuses the holder stored on a recycled row or inflates a new one. On phones the priority
        /// and source views are removed before lookup, leaving those holder fields null, which is
        /// why the code touches them only on tablets.
        /// </summary>
        private void InstantiateAlarmRow(ViewGroup parent,
                                                 ref AlarmItemRow itemRow, ref View row)
        {
            if (row != null)
            {
                itemRow = (AlarmItemRow)row.GetTag(layoutResourceId);
            }
            else
            {
                LayoutInflater inflater = ((Activity)mContext).LayoutInflater;
                row = inflater.Inflate(layoutResourceId, parent, false);
                if (!BootStrapper.IsTablet)
                {
                    RemoveViewsInPhone(row);
                }
                itemRow = new AlarmItemRow();
                itemRow.TextView = (TextView)row.FindViewById(Resource.Id.txtlistitem);
                itemRow.TriggeredTime = (TextView)row.FindViewById(Resource.Id.alarmtimestamp);
                itemRow.Priority = (TextView)row.FindViewById(Resource.Id.priority);
                itemRow.SourceName = (TextView)row.FindViewById(Resource.Id.sourcename);
                // Keyed by the row layout id, apart from the header holder key, so the two holder
                // kinds never collide.
                row.SetTag(layoutResourceId, itemRow);
            }
        }

        protected class AlarmItemRow : Java.Lang.Object
        {
            public TextView TextView;
            public TextView TriggeredTime;
            public TextView Priority;
            public TextView SourceName;
        }

        /// <summary>
        /// With two view types, the ListView passes GetView only a recycled row of the same kind,
        /// so the tag casts in the two Instantiate methods match.
        /// </summary>
        public override int ViewTypeCount
        {
            get { return 2; }
        }

        public override int GetItemViewType(int position)
        {
            // Type 0 is a header row; every other model is type 1, an alarm row.
            if (Data[position].ModelType == ModelType.AlarmHeader)
                return 0;
            return 1;
        }

        private void InstantiateHeaderRow(ViewGroup parent,
                                                  ref AlarmHeaderRow headerRow, ref View row)
        {
            if (row != null)
            {
                headerRow = (AlarmHeaderRow)row.GetTag(Resource.Layout.list_headings);
            }
            else
            {
                LayoutInflater inflater = ((Activity)mContext).LayoutInflater;
                row = inflater.Inflate(Resource.Layout.list_headings, parent, false);
                headerRow = new AlarmHeaderRow();
                headerRow.TextView = (TextView)row
                                                   .FindViewById(Resource.Id.txtHeaderTitle);
                row.SetTag(Resource.Layout.list_headings, headerRow);
            }
        }

        protected class AlarmHeaderRow : Java.Lang.Object
        {
            public TextView TextView;
        }

        public override View GetView(int position, View convertView,
                                                     ViewGroup parent)
        {
            var row = convertView;
            AlarmItemRow itemRow = null;
            AlarmHeaderRow headerRow = null;
            var item = Data[position];
            if (Data[position].ModelType == ModelType.AlarmHeader)
            {
                // Header rows are disabled so they do not react to touch; the fragment also
                // ignores clicks on them.
                InstantiateHeaderRow(parent, ref headerRow, ref row);
                headerRow.TextView.Text =
                    item.Message.ToUpper();
                row.Enabled = false;
                return row;
            }

            InstantiateAlarmRow(parent, ref itemRow, ref row);
            itemRow.TextView.Text = item.Message;
            itemRow.TriggeredTime.Text = item.TimeStampOccurance.FormatDateTime(mContext);
            if (BootStrapper.IsTablet)
            {
                itemRow.Priority.Text = mContext.Resources.GetString(Resource.String.priority) + " " + item.Priority;
                itemRow.SourceName.Text = item.SourceName;
            }
            // State colors are set before the highlight check, so the blue background below
            // overrides them for the selected row.
            AssignAlarmColor(row, itemRow, item);

            // The selected row turns blue and the list is disabled so no other tap lands
            // meanwhile. The timer fires HighlightHandler once after 300 ms (period -1 means no
            // repeat), with this row as its state.
            if (PositionOfItemSelected == position)
            {
                row.SetBackgroundColor(((Activity)mContext).Resources.GetColor(Resource.Color.md_blue_500));
                AlarmListView.Enabled = false;
                if (InvokeHighlightHandler)
                {
                    delay = new Timer(HighlightHandler, row, 300, -1);
                }
            }
            ModifyViewBySettings(itemRow);


            return row;
        }

        /// <summary>
        /// Background and text colors follow the alarm's state. Any other state gets a transparent
        /// background and keeps whatever text colors the recycled row already had.
        /// </summary>
        private void AssignAlarmColor(View row, AlarmItemRow itemRow, AlarmEventModel item)
        {
            switch (item.State)
            {
                case AlarmState.Alarm:
                    row.SetBackgroundColor(AlarmBackgroundColor);
                    if (BootStrapper.IsTablet)
                    {
                        itemRow.Priority.SetTextColor(AlarmTextColor);
                        itemRow.SourceName.SetTextColor(AlarmTextColor);
                    }
                    itemRow.TextView.SetTextColor(AlarmTextColor);
                    itemRow.TriggeredTime.SetTextColor(AlarmTextColor);
                    break;
                case AlarmState.Reset:
                    row.SetBackgroundColor(ResetAlarmBackgroundColor);
                    if (BootStrapper.IsTablet)
                    {
                        itemRow.Priority.SetTextColor(ResetAlarmTextColor);
                        itemRow.SourceName.SetTextColor(ResetAlarmTextColor);
                    }
                    itemRow.TextView.SetTextColor(ResetAlarmTextColor);
                    itemRow.TriggeredTime.SetTextColor(ResetAlarmTextColor);
                    break;
                case AlarmState.Acknowledged:
                    row.SetBackgroundColor(AcknowledgedAlarmBackgroundColor);
                    if (BootStrapper.IsTablet)
                    {
                        itemRow.Priority.SetTextColor(AcknowledgedAlarmTextColor);
                        itemRow.SourceName.SetTextColor(AcknowledgedAlarmTextColor);
                    }
                    itemRow.TextView.SetTextColor(AcknowledgedAlarmTextColor);
                    itemRow.TriggeredTime.SetTextColor(AcknowledgedAlarmTextColor);
                    break;
                default:
                    row.SetBackgroundColor(mContext.Resources.GetColor(Android.Resource.Color.Transparent));
                    break;
            }
        }

        /// <summary>
        /// Chooses how long messages are shortened; WordWrap also maps to middle truncation, and
        /// any value not listed keeps the recycled row's setting.
        /// </summary>
        private static void ModifyViewBySettings(AlarmItemRow itemRow)
        {
            switch (BootStrapper.TrimOption)
            {
                case TrimLongNameOption.End:
                    itemRow.TextView.Ellipsize = TextUtils.TruncateAt.End;
                    break;
                case TrimLongNameOption.Middle:
                    itemRow.TextView.Ellipsize = TextUtils.TruncateAt.Middle;
                    break;
                case TrimLongNameOption.Start:
                    itemRow.TextView.Ellipsize = TextUtils.TruncateAt.Start;
                    break;
                case TrimLongNameOption.WordWrap:
                    itemRow.TextView.Ellipsize = TextUtils.TruncateAt.Middle;
                    break;
            }
        }

        /// <summary>
        /// Runs on a timer thread, so the work is posted to the UI thread. It gives the row its
        /// state color and resets the selection to -1. If the index is out of range, the lookup
        /// throws and the error is logged. The list is enabled again and the flag cleared in either
        /// case.
        /// </summary>
        private void HighlightHandler(object state)
        {
            ((Activity)mContext).RunOnUiThread(() =>
            {
                try
                {
                    (state as RelativeLayout).Activated = false;
                    if (Data[PositionOfItemSelected].State == AlarmState.Alarm)
                    {
                        (state as RelativeLayout).SetBackgroundColor(AlarmBackgroundColor);
                    }
                    else if (Data[PositionOfItemSelected].State == AlarmState.Reset)
                    {
                        (state as RelativeLayout).SetBackgroundColor(ResetAlarmBackgroundColor);
                    }
                    else if (Data[PositionOfItemSelected].State == AlarmState.Acknowledged)
                    {
                        (state as RelativeLayout).SetBackgroundColor(AcknowledgedAlarmBackgroundColor);
                    }
                    else
                    {
                        (state as RelativeLayout).SetBackgroundColor(
                            mContext.Resources.GetColor(Android.Resource.Color.Transparent));
                    }
                    PositionOfItemSelected = -1;
                }
                catch (Exception ex)
                {
                    Obmedor.Core.Logger.Error(ex.Message);
                }
                AlarmListView.Enabled = true;
                InvokeHighlightHandler = false;
            });
        }

        /// <summary>
        /// Strips the priority and source views from phone rows; the row layout's root is treated
        /// as a RelativeLayout.
        /// </summary>
        private void RemoveViewsInPhone(View row)
        {
            (row as RelativeLayout).RemoveView(row.FindViewById(Resource.Id.priority));
            (row as RelativeLayout).RemoveView(row.FindViewById(Resource.Id.sourcename));
        }
    }
}
