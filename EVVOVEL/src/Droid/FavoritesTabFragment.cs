using System;
using System.Collections.Generic;

using Android.OS;
using Android.Views;

using Obmedor.Core;
using Obmedor.Core.Droid;

using EVVOVEL.Common.Model;
using EVVOVEL.Common.Business;
using EVVOVEL.Common;

using ModelType = EVVOVEL.Common.Model.ModelType;

namespace EVVOVEL.Droid
{
    public class FavoritesTabFragment : BaseFragment
    {
        BaseListFragment listFragment;

        public string HomeButtonTitle { get; set;}

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Sets up the layout.
        /// </summary>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment
            rootView = inflater.Inflate(Resource.Layout.CustomSystemFolderTab, container, false);

            SetUpListAndDetailsView();

            return rootView;
        }

        private void SetUpListAndDetailsView()
        {
            //Remove List Fragment
            var ft = FragmentManager.BeginTransaction();

            //Save the state of the object in case the user backs out of the details view, click on detail view, close it and then comes back on the system folder tab, this would allow the fragment to load previous data.
            string containerId = null;
            string containerName = null;
            // The previous list's folder is carried over so returning to the tab reopens where the
            // user was; on first creation both values are null.
            if (listFragment != null)
            {
                containerId = (listFragment as FavoriteListFragment).GetContainerItemId();
                containerName = (listFragment as FavoriteListFragment).GetContainerName();
            }
                        
            //Create a new ListFragment
            listFragment = new FavoriteListFragment();

            var bundle = new Bundle();
            bundle.PutString(ArgumentConstants.CONTAINER_ID, containerId);
            bundle.PutString(ArgumentConstants.CONTAINER_NAME, containerName);

            listFragment.Arguments = bundle;

            //Add the list fragment in the list container
            ft.Replace(Resource.Id.listFragmentContainer, listFragment);

            //Fragment containing details view ( if it's a tablet )
            if (BootStrapper.IsTablet)
            {
                var detailFragment = new FavoriteDetailFragment(Resource.Layout.CustomSystemFolderDetailTab);
                // The details container exists only in the tablet layout, per the comment above.
                ft.Replace(Resource.Id.detailsFragmentContainer, detailFragment);
            }
            ft.Commit();
        }
    }
}
