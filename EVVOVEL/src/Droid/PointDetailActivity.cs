using Android.App;
using Android.OS;
using Android.Views;
using EVVOVEL.Common;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Phone host of PointDetailFragment. It passes on the PointModel JSON in SELECTED_ITEM; the
    /// fragment sets the result (the edited point) that CustomSystemAlarmActivity reads for
    /// FORCINGREQUESTCODE.
    /// </summary>
    [Activity(Label = "PointDetailActivity")]
    public class PointDetailActivity : BaseActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.alarms);
            ActionBar.SetDisplayHomeAsUpEnabled(true);

            var arguments = new Bundle();
            arguments.PutString(ArgumentConstants.SELECTED_ITEM, Intent.GetStringExtra(ArgumentConstants.SELECTED_ITEM));
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.fragment_holder, new PointDetailFragment { Arguments = arguments });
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
