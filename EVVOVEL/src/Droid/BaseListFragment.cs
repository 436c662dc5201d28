/*
 * Base list fragment that subclasses build on. It holds the inflated rootView, a title and
 * navigation flags, and virtual navigation and search hooks. The base class's own method bodies do
 * nothing beyond calling the platform base.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Obmedor.Core;

namespace EVVOVEL.Droid
{
    public class BaseListFragment : ListFragment
    {

        protected View rootView;

        /// <summary>
        /// Static, so one value is shared by every fragment instance rather than kept per screen.
        /// </summary>
        public static bool isTemp = false;

        public string HomeButtonTitle { get; set; }

        public bool HasNavigatedBack;
        public bool HasNavigatedForward;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
           

        }


        /// <summary>
        /// Subclasses override this to fill the list; the bool parameter hides the static field of
        /// the same name.
        /// </summary>
        protected virtual void SetListAdapterWithItems(bool isTemp)
        {
            
        }

        public virtual void NavigateToFolder(string folderId)
        {
           
        }

        public virtual void NavigateFolder(EVVOVEL.Common.Model.FavoritesModel itemSelected)
        {
           
        }


        public void OnSearchTextChanged(string newSearchText)
        {
            
        }
        public void OnSearchClosed()
        {
            
        }
    }
}
