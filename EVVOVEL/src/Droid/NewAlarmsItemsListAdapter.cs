/*
 * Binds a list of alarm events to Android list rows, one row per entry in Data. GetView takes the
 * event at a position, gets a recycled or newly inflated row through InstantiateAlarmRow, fills
 * its text fields, colors the background and then applies the app-wide trim setting to the
 * message. Rows whose acknowledge id appears in AlarmsToBeAcknowledged get a distinct background.
 * HighlightHandler runs on the UI thread to clear a row's highlight, reset PositionOfItemSelected
 * and re-enable AlarmListView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using Java.Lang;
using Java.Text;
using Java.Util;
using String = System.String;

namespace EVVOVEL.Droid
{
    internal class NewAlarmsItemsListAdapter : Android.Widget.BaseAdapter<AlarmEventModel>
    {
        private readonly Context mContext;

        private readonly int layoutResourceId;
        public List<AlarmEventModel> Data = new List<AlarmEventModel>();
        public bool InvokeHighlightHandler = false;
        public int PositionOfItemSelected = -1;
        public ListView AlarmListView;
        /// <summary>
        /// GetView checks each row's IdForAcknowledge against this list on every bind, so adding or
        /// removing an id changes that row's color the next time it is drawn.
        /// </summary>
        public List<string> AlarmsToBeAcknowledged = new List<string>(); //Storing Ids than Object bcoz objects will be reinstantiated 
        System.Threading.Timer delay;

        /// <summary>
        /// Data keeps a reference to the caller's list, so Count and GetView see later changes made
        /// to that same list.
        /// </summary>
        public NewAlarmsItemsListAdapter(Context context, int resourceId, List<AlarmEventModel> objects)
        {
            mContext = context;
            layoutResourceId = resourceId;
            Data = objects;
        }

        /// <summary>
        /// The row id is just the position, so it changes whenever items shift.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return Data.Count; }
        }

        public override AlarmEventModel this[int index]
        {
            get { return null; }
        }

        /// <summary>
        /// The TextView holder is stored on the row as a tag keyed by layoutResourceId, so a
        /// recycled row skips the FindViewById lookups; SetTag and GetTag must use the same key.
        /// Inflating with attachToRoot false leaves attaching the row to the ListView.
        /// </summary>
        private void InstantiateAlarmRow(ViewGroup parent, ref AlarmItemRow itemRow, ref View row)
        {
            if (row != null)
            {
                itemRow = (AlarmItemRow)row.GetTag(layoutResourceId);
                return;
            }

            // This cast requires the Context passed to the constructor to be an Activity.
            var inflater = ((Activity)mContext).LayoutInflater;

            row = inflater.Inflate(layoutResourceId, parent, false);
            itemRow = new AlarmItemRow
            {
                Priority = row.FindViewById<TextView>(Resource.Id.alarmPriority),
                TimeStamp = row.FindViewById<TextView>(Resource.Id.alarmTimestamp),
                SourceName = row.FindViewById<TextView>(Resource.Id.alarmSourceName),
                Source = row.FindViewById<TextView>(Resource.Id.alarmSource),
                TextView = row.FindViewById<TextView>(Resource.Id.alarmMessage),
                TriggeredTime = row.FindViewById<TextView>(Resource.Id.alarmTriggeredTime),
                Category = row.FindViewById<TextView>(Resource.Id.alarmCategory)
            };
            row.SetTag(layoutResourceId, itemRow);
        }

        public override int ViewTypeCount
        {
            get { return 2; }
        }

        /// <summary>
        /// Header entries report type 0 and all others type 1, so the list recycles rows only
        /// within the same type.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return Data[position].ModelType == ModelType.AlarmHeader ? 0 : 1;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var row = convertView;
            AlarmItemRow itemRow = null;

            var data = Data[position];

            InstantiateAlarmRow(parent, ref itemRow, ref row);

            itemRow.Priority.Text = data.Priority;

            // Format Timestamp
            itemRow.TimeStamp.Text = data.TimeStampTransition.FormatDateTime(mContext);

            // Set Data
            itemRow.SourceName.Text = data.SourceName;
            // The first two characters are dropped, e.g. "ab1234" shows as "1234"; a SourceId
            // shorter than two characters makes Substring throw.
            itemRow.Source.Text = data.SourceId.Substring(2);
            itemRow.TextView.Text = data.Message;

            // Format Timestamp
            itemRow.TriggeredTime.Text = data.TimeStampOccurance.FormatDateTime(mContext);

            // Set Data
            itemRow.Category.Text = data.Type;

            // Style Row
            row.SetBackgroundColor(((Activity)mContext).Resources.GetColor(Resource.Color.alarm_list_row_even));

            // The default color is set first because a recycled row may still carry the
            // acknowledgment color from an earlier item; only matching ids override it.
            if (AlarmsToBeAcknowledged != null && AlarmsToBeAcknowledged.Count > 0 && AlarmsToBeAcknowledged.Contains(data.IdForAcknowledge))
            {
                row.SetBackgroundColor(((Activity)mContext).Resources.GetColor(Resource.Color.alarm_list_row_to_be_acknowledged));
            }
            ModifyViewBySettings(itemRow);

            return row;
        }

        /// <summary>
        /// WordWrap also maps to middle ellipsizing, and any other option leaves whatever Ellipsize
        /// the recycled row already had.
        /// </summary>
        private static void ModifyViewBySettings(AlarmItemRow itemRow)
        {
            switch (BootStrapper.TrimOption)
            {
                case TrimLongNameOption.End:
                    {
                        itemRow.TextView.Ellipsize = TextUtils.TruncateAt.End;
                        break;
                    }
                case TrimLongNameOption.Middle:
                    {
                        itemRow.TextView.Ellipsize = TextUtils.TruncateAt.Middle;
                        break;
                    }
                case TrimLongNameOption.Start:
                    {
                        itemRow.TextView.Ellipsize = TextUtils.TruncateAt.Start;
                        break;
                    }
                case TrimLongNameOption.WordWrap:
                    {
                        itemRow.TextView.Ellipsize = TextUtils.TruncateAt.Middle;
                        break;
                    }
            }
        }

        /// <summary>
        /// The state is expected to be the row's LinearLayout. If it is not, the cast yields null
        /// and the resulting exception is caught and logged. Because the last two assignments sit
        /// outside the try, the list is re-enabled and the flag is cleared either way.
        /// </summary>
        private void HighlightHandler(object state)
        {
            ((Activity)mContext).RunOnUiThread(() =>
            {
                try
                {
                    (state as LinearLayout).Activated = false;
                    (state as LinearLayout).SetBackgroundColor(mContext.Resources.GetColor(Android.Resource.Color.White));
                    PositionOfItemSelected = -1;
                }
                catch (System.Exception ex)
                {
                    Obmedor.Core.Logger.Error(ex.Message);
                }

                AlarmListView.Enabled = true;
                InvokeHighlightHandler = false;
            });

        }

        /// <summary>
        /// The holder derives from Java.Lang.Object so it can be stored on an Android view with
        /// SetTag.
        /// </summary>
        protected class AlarmItemRow : Java.Lang.Object
        {
            public TextView Priority;
            public TextView TimeStamp;
            public TextView SourceName;
            public TextView Source;
            public TextView TextView;
            public TextView TriggeredTime;
            public TextView Category;
        }
    }
}
