/*
 * Fragment form of the trend log properties screen: it fills the same layout from the
 * TrendLogModel JSON in its Arguments. Tapping the source row looks up the source point and, for a
 * PointModel result, replaces the contents of detailContainer in the host activity with a
 * PointDetailFragment. It also supplies its own action bar menu.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using Object = Java.Lang.Object;

namespace EVVOVEL.Droid
{
    public class TrendLogPropertyFragment : BaseFragment, View.IOnClickListener
    {
        TrendLogModel trendModel;
        public override void OnCreate(Bundle savedInstanceState)
        {
            SetHasOptionsMenu(true);
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstance)
        {
            // The layout is inflated anew on every call, and the model is re-read from Arguments
            // each time.
            rootView = inflater.Inflate(Resource.Layout.TrendLogPropertyLayout, container, false);

            string modelJson = Arguments.GetString(ArgumentConstants.SELECTED_ITEM);
            trendModel = JsonSerializer<TrendLogModel>.Deserialize(modelJson);
            SetUpDetailActivity();

            return rootView;
        }

        public void OnClick(View v)
        {
            // The trend's source point is looked up and given to PointDetailFragment as its
            // selected item.
            Activity activity = Activity;
            CustomSystemBusiness.GetItem(trendModel.TrendSourceId, (sender, e) =>
            {
                PointModel point = e.itemModel as PointModel;
                // Any result that is not a PointModel is ignored and the detail container is left
                // as it is.
                if (point == null)
                    return;
                activity.RunOnUiThread(() =>
                {
                    PointDetailFragment detailFragment = new PointDetailFragment();
                    Bundle args = new Bundle();
                    // The point reaches PointDetailFragment as JSON under SELECTED_ITEM.
                    args.PutString(ArgumentConstants.SELECTED_ITEM, JsonSerializer<PointModel>.Serialize(point));
                    detailFragment.Arguments = args;               
                    FragmentTransaction transaction = activity.FragmentManager.BeginTransaction();
                    transaction.Replace(Resource.Id.detailContainer, detailFragment);
                    transaction.Commit();
                });
            });
        }

        void SetUpDetailActivity()
        {
            SetTextViewText(Resource.Id.TLName, trendModel.Name);
            SetTextViewText(Resource.Id.TLDetail, trendModel.Description);
            SetTextViewText(Resource.Id.TLtype, trendModel.ModelType.ToString());
            SetTextViewText(Resource.Id.TLSource, trendModel.TrendSourceName);
            // The source value's color and the row's click listener are set on views found in
            // rootView, so both must exist in the layout.
            TextView trendSourceValue = (TextView)rootView.FindViewById(Resource.Id.TLSource);
            trendSourceValue.SetTextColor(Color.Black);
            TableRow source = (TableRow)rootView.FindViewById(Resource.Id.row_Source);
            source.SetOnClickListener(this);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The menu is cleared before inflating, so only the actionbar menu's items remain.
            menu.Clear();
            inflater.Inflate(Resource.Menu.actionbar, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem menuItem)
        {
            int itemId = menuItem.ItemId;
            switch (itemId)
            {
                case Resource.Id.action_settings:
                    // Settings is consumed here with no action; every other item goes to the base
                    // handler.
                    return true;
                default:
                    return base.OnOptionsItemSelected(menuItem);
            }
        }
    }
}
