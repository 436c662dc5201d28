using Android.App;
using Android.Content.PM;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// The tablet's saved search list, shown as a dialog over the tree.
    /// </summary>
    [Activity(Label = "Search", Theme = "@android:style/Theme.Holo.Dialog", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class SavedSearchViewActivityDialog : SavedSearchViewActivity
    {
        protected override int ContentLayout
        {
            get { return Resource.Layout.savedsearchTablet; }
        }
    }
}
