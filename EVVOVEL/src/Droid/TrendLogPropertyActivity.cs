/*
 * Shows a trend log's name, description, type and source, read as JSON from the starting intent's
 * SELECTED_ITEM extra. Tapping the source row looks up the source point through
 * CustomSystemBusiness.GetItem and, when the result is a PointModel, opens PointDetailActivity
 * with it serialized.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// ParentActivity makes CustomSystemAlarmActivity the target of up navigation.
    /// </summary>
    [Activity(Label="TrendLogPropertyActivity", ParentActivity=typeof(CustomSystemAlarmActivity))]
    public class TrendLogPropertyActivity : BaseActivity, View.IOnClickListener
    {
        TrendLogModel trendModel;
        protected override void OnCreate(Bundle bundle)
        {
            // The layout is set before the fields are filled, since the text views are looked up
            // in it.
            SetContentView(Resource.Layout.TrendLogPropertyLayout);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // The extra must hold a serialized TrendLogModel.
            string modelJson = Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM);
            trendModel = JsonSerializer<TrendLogModel>.Deserialize(modelJson);

            SetUpDetailActivity();
            base.OnCreate(bundle);
        }

        void SetUpDetailActivity()
        {
            SetTextViewText(Resource.Id.TLName, trendModel.Name);
            SetTextViewText(Resource.Id.TLDetail, trendModel.Description);
            SetTextViewText(Resource.Id.TLtype, trendModel.ModelType.ToString());
            SetTextViewText(Resource.Id.TLSource, trendModel.TrendSourceName);
            TextView trendSourceValue = (TextView)FindViewById(Resource.Id.TLSource);
            trendSourceValue.SetTextColor(Color.Black);
            TableRow source = (TableRow)FindViewById(Resource.Id.row_Source);
            source.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            // The trend's source point is looked up and passed serialized in SELECTED_ITEM, as the
            // trend log screen does.
            CustomSystemBusiness.GetItem(trendModel.TrendSourceId, (sender, e) =>
            {
                PointModel point = e.itemModel as PointModel;
                // Any result that is not a PointModel is ignored and nothing opens.
                if (point == null)
                    return;
                // Starting the detail activity is posted to the UI thread.
                RunOnUiThread(() =>
                {
                    Intent detailPointActivity = new Intent(this, typeof(PointDetailActivity));
                    detailPointActivity.PutExtra(ArgumentConstants.SELECTED_ITEM, JsonSerializer<PointModel>.Serialize(point));
                    StartActivity(detailPointActivity);
                });
            });
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Home and action_home both close the activity, and Settings opens SettingsActivity. Only
        /// action_home returns true directly; the other cases return the base handler's result.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            int itemId = menuItem.ItemId;
            switch (itemId)
            {
                case Android.Resource.Id.Home:
                    Finish ();
            break;
                    case Resource.Id.action_settings:
                    Intent settings = new Intent(this, typeof(SettingsActivity));
                    StartActivity(settings);
           break;
                    case Resource.Id.action_home:
                    Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(menuItem);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
