/*
 * Activity base that turns the action bar into tab navigation and keeps the selected tab across
 * recreation: it saves the tab's index in the instance-state bundle and selects it again on
 * restore. Subclasses call SetUpActionBarTabs after base.OnCreate, with one listener for all tabs.
 */
using Android.App;
using Android.OS;
using Android.Views;

namespace EVVOVEL.Droid
{
    [Activity(Label = "BaseFragmentActivity")]
    public class BaseFragmentActivity : BaseActivity
    {
        /// <summary>
        /// Bundle key for the selected tab index; OnSaveInstanceState writes it and
        /// OnRestoreInstanceState reads it.
        /// </summary>
        private static string STATE_SELECTED_NAVIGATION_ITEM = "selected_navigation_item";
        protected ActionBar mActionBar;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            mActionBar = ActionBar;
            mActionBar.NavigationMode = ActionBarNavigationMode.Tabs;
            mActionBar.SetTitle(Resource.String.app_name);
        }

        protected void SetUpActionBarTabs(string[] titles, ActionBar.ITabListener tabListener)
        {
            // Tabs are added in array order, so each tab's position equals its index in titles.
            foreach (var title in titles)
            {
                mActionBar.AddTab(mActionBar.NewTab()
                       .SetText(title)
                       .SetTabListener(tabListener));
            }
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            // Restore the previously serialized current tab position.
            if (savedInstanceState.ContainsKey(STATE_SELECTED_NAVIGATION_ITEM))
            {
                mActionBar.SetSelectedNavigationItem(savedInstanceState.GetInt(STATE_SELECTED_NAVIGATION_ITEM));
            }
            base.OnRestoreInstanceState(savedInstanceState);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Serialize the current tab position.
            outState.PutInt(STATE_SELECTED_NAVIGATION_ITEM, mActionBar.SelectedNavigationIndex);
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Returns true without adding any items, so this class puts no entries in the menu.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }
    }
}
