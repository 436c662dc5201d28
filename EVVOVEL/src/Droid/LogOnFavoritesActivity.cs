/*
 * Hosts a favourites tab and a logon tab in the action bar. The first time a tab is selected, its
 * fragment is created in a shared frame; after that the existing instance is attached or detached
 * as tabs change. OnCreate builds the tabs, records whether the device is a tablet, selects the
 * logon tab and clears cookies. Clicks on favourites arrive through FavoriteTabCallBack: a server
 * entry is handed to the logon fragment and the logon tab is selected, while a folder entry is
 * opened inside the favourites list.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Views;
using EVVOVEL.Common;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Droid
{
    [Activity(Label = "SBOTechnicianTool", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class LogOnFavoritesActivity : 
            BaseFragmentActivity
            , ActionBar.ITabListener
            , FavoriteListFragment.FavoriteTabCallBack
    {
        private LogOnTabFragment logonTabFragment;
        private FavoriteListFragment favoritesListFragment;

        /// <summary>
        /// Tab positions; they must match the order of titles passed to SetUpActionBarTabs, where
        /// favourites is added first.
        /// </summary>
        private int TAB_FAVORITES = 0;
        private int TAB_LOGON = 1;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LogOnFavoritesLayout);
            SetUpActionBarTabs(new string[] { Resources.GetString(Resource.String.favorites_tab_title)
                                                                       , Resources.GetString(Resource.String.logon_tab_title)
                                                                    }
                                                                    , this);

            if (Resources.GetBoolean(Resource.Boolean.isTablet))
            {
                BootStrapper.IsTablet = true;
            }

            // Selecting the logon tab runs OnTabSelected, which creates the logon fragment;
            // SetUpFavoritesLogin later relies on that instance existing.
            ActionBar.SetSelectedNavigationItem(TAB_LOGON);

            // Clear cookies
            ClearCookies(this);
        }

       private void CreateFavoriteListFragment()
       {
           favoritesListFragment = new FavoriteListFragment();
           Android.OS.Bundle arguments = new Android.OS.Bundle();
           arguments.PutString(ArgumentConstants.CONTAINER_ID, ".favorites");
           arguments.PutString(ArgumentConstants.CONTAINER_NAME, Resources.GetString(Resource.String.favorites_tab_title));
           favoritesListFragment.Arguments = arguments;

           // Builds and commits its own transaction, adding the fragment to frame_layout, rather
           // than using the one passed to OnTabSelected.
           FragmentTransaction fragTransaction = FragmentManager.BeginTransaction ();
           fragTransaction.Add(Resource.Id.frame_layout, favoritesListFragment);
           fragTransaction.Commit ();
       }

        private void CreateLogOnTabFragment()
        {
            logonTabFragment = new LogOnTabFragment();
            Android.OS.Bundle arguments = new Android.OS.Bundle();
            logonTabFragment.Arguments = arguments;


            FragmentTransaction fragTransaction = FragmentManager.BeginTransaction();
            fragTransaction.Add(Resource.Id.frame_layout, logonTabFragment);
            fragTransaction.Commit();
        }

        /// <summary>
        /// Resets the title, which a folder visit may have replaced with the folder name. It then
        /// creates the tab's fragment on first selection or reattaches the one detached in
        /// OnTabUnselected. Any position other than favourites is handled as the logon tab.
        /// </summary>
        public void OnTabSelected(global::Android.App.ActionBar.Tab tab, global::Android.App.FragmentTransaction fragmentTransaction)
        {
            ActionBar.Title = Resources.GetString(Resource.String.app_name);

            if (tab.Position == TAB_FAVORITES)
            {
                if (favoritesListFragment == null)
                {
                    CreateFavoriteListFragment();
                }
                else
                {
                    fragmentTransaction.Attach(favoritesListFragment);
                }
                SetHomeAndBackButtonEnabled(false);
            }
            else
            {
                SetHomeAndBackButtonEnabled(false);

                if (logonTabFragment == null)
                {
                    CreateLogOnTabFragment();
                }
                else
                {
                    fragmentTransaction.Attach(logonTabFragment);
                }
            }
        }

        private void SetHomeAndBackButtonEnabled(bool isEnabled)
        {
            mActionBar.SetDisplayHomeAsUpEnabled(isEnabled);
            mActionBar.SetHomeButtonEnabled(isEnabled);
        }

        public void OnTabReselected(global::Android.App.ActionBar.Tab tab, global::Android.App.FragmentTransaction ft)
        {
        }

        /// <summary>
        /// Detaches rather than removes, so the fragment instance and its state stay alive until
        /// its tab is selected again.
        /// </summary>
        public void OnTabUnselected(global::Android.App.ActionBar.Tab tab, global::Android.App.FragmentTransaction fragmentTransaction)
        {
            var tabPosition = tab.Position;

            if (tabPosition == TAB_FAVORITES)
            {
                fragmentTransaction.Detach(favoritesListFragment);
            }
            else if (tabPosition == TAB_LOGON)
            {
                fragmentTransaction.Detach(logonTabFragment);
            }
        }

        protected override void OnDestroy()
        {
            ClearFragmentsAndStack();
            base.OnDestroy();
        }

        private void ClearFragmentsAndStack()
        {
           favoritesListFragment = null;
           logonTabFragment = null;
        }

        /// <summary>
        /// Local and server favourites both take the login path; entry types not listed here are
        /// ignored.
        /// </summary>
        public void OnFavoriteItemClick(FavoritesModel itemSelected)
        {
            switch (itemSelected.ModelType)
            {
                    // is favorite server
                case ModelType.FavoritesLocal:
                case ModelType.FavoritesServer:
                    
                    SetUpFavoritesLogin(itemSelected as FavoritesServerModel);
                    break;

                    // is Folder
                case ModelType.FavoritesFolder:
                    
                    LoadFolderItems(itemSelected);
                    break;
            }
        }

        /// <summary>
        /// Sets the server on the logon fragment before selecting its tab, so the server is in
        /// place when the tab is shown.
        /// </summary>
        private void SetUpFavoritesLogin(FavoritesServerModel itemSelected)
        {
           logonTabFragment.SetSelectedServer(itemSelected);
           mActionBar.SelectTab(ActionBar.GetTabAt(TAB_LOGON));
        }

        private void LoadFolderItems(FavoritesModel itemSelected)
        {
           favoritesListFragment.NavigateToFolder(itemSelected);
           // The folder name stays as the title until a tab selection restores the app name.
           ActionBar.Title = itemSelected.Name;
        }

        /// <summary>
        /// Sends the whole task to the background instead of finishing this activity, so Back never
        /// closes the logon screen.
        /// </summary>
        public override void OnBackPressed()
        {
            MoveTaskToBack(true);
        }
    }
}
