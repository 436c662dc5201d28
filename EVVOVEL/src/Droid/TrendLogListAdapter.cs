/*
 * Count, the indexer and GetView all read Data. GetView reuses rows through a TrendRow holder, and
 * SearchInAdapter replaces Data with a new list and asks the view to redraw.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Rows of a trend log's samples: time stamp and value. BackUpData is the whole page that a
    /// search filters Data from.
    /// </summary>
    class TrendLogListAdapter : Android.Widget.BaseAdapter<BaseModel>
    {
        private Context mContext;
        private int layoutResourceId;

        public JavaList<BaseModel> Data;
        public JavaList<BaseModel> BackUpData;

        public TrendLogListAdapter(Context context, int resourceId, JavaList<BaseModel> objects)
        {
            mContext = context;
            layoutResourceId = resourceId;
            Data = objects;
            // Both fields start on the same list; a search assigns Data a new list, so BackUpData
            // keeps every sample.
            BackUpData = objects;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return Data.Count; }
        }

        public override BaseModel this[int index]
        {
            get { return Data[index]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var row = convertView;
            TrendRow trendRow;
            if (row != null)
            {
                // A recycled row carries its holder under the layout id as tag key, so its text
                // views are reused without searching the row again.
                trendRow = (TrendRow)row.GetTag(layoutResourceId);
            }
            else
            {
                // mContext must be an Activity for its LayoutInflater; attachToRoot is false
                // because the list view adds the row itself.
                row = ((Activity)mContext).LayoutInflater.Inflate(layoutResourceId, parent, false);
                trendRow = new TrendRow();
                trendRow.TimeStamp = (TextView)row.FindViewById(Resource.Id.trendDateTimeText);
                trendRow.Value = (TextView)row.FindViewById(Resource.Id.trendItemValue);
                row.SetTag(layoutResourceId, trendRow);
            }
            // Every item must be a TrendHistoryRecordModel, or the cast throws
            // InvalidCastException.
            var record = (TrendHistoryRecordModel)Data[position];
            trendRow.TimeStamp.Text = record.TimeStampString.FormatDateTime(mContext);
            trendRow.Value.Text = record.DisplayValue;
            return row;
        }

        /// <summary>
        /// Keeps the samples whose shown time stamp or value contains the text, ignoring case; an
        /// empty text shows them all.
        /// </summary>
        public void SearchInAdapter(string searchText)
        {
            // Both the text and each field are lower-cased, so "Ab" matches "aB"; a null
            // searchText throws at ToLower.
            string text = searchText.ToLower();
            Data = new JavaList<BaseModel>(BackUpData.Where(item =>
                ((TrendHistoryRecordModel)item).TimeStampString.FormatDateTime(mContext).ToLower().Contains(text) ||
                ((TrendHistoryRecordModel)item).DisplayValue.ToLower().Contains(text)));
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Derives from Java.Lang.Object because SetTag takes a Java object.
        /// </summary>
        protected class TrendRow : Java.Lang.Object
        {
            public TextView TimeStamp;
            public TextView Value;
        }
    }
}
