/*
 * Copies the SELECTED_ITEM string unchanged from the starting Intent into a new argument Bundle
 * and places a new PointAlarmDetailFragment with it in fragment_holder of the alarms layout. The
 * fragment reads the alarm JSON; this activity does not. Up in the action bar acts as Back.
 */
using Android.App;
using Android.OS;
using Android.Views;
using EVVOVEL.Common;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Phone host of PointAlarmDetailFragment; it passes on the AlarmModel JSON in SELECTED_ITEM.
    /// </summary>
    [Activity(Label = "PointAlarmDetailActivity")]
    public class PointAlarmDetailActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.alarms);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            var arguments = new Bundle();
            arguments.PutString(ArgumentConstants.SELECTED_ITEM, Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM));
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            // Replace swaps out whatever fragment_holder holds, and because bundle is not checked,
            // a recreated activity also puts in a fresh fragment.
            transaction.Replace(Resource.Id.fragment_holder, new PointAlarmDetailFragment { Arguments = arguments });
            transaction.Commit();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
