/*
 * Extends the shared list fragment with a protected ItemModel adapter for subclasses to fill.
 */
using Android.App;
using Android.OS;
using Android.Views;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Droid
{
    public class CustomSystemAlarmsTabBaseFragment : BaseListFragment
    {

        protected BaseAdapter<ItemModel> mListAdapter;


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
