/*
 * Shows two lists under their captions, the saved filters and the past searches held by
 * BootStrapper. Tapping an entry ends the activity with Result.Ok and the tapped text in
 * SEARCHDATA. Leaving any other way keeps Android's default canceled result.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using CyvoVo;
using EVVOVEL.Common;
using System.Collections.Generic;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Lists the saved and the past searches; the tapped one goes back to the caller as SEARCHDATA
    /// with Result.Ok.
    /// </summary>
    [Activity(Label = "Search", ConfigurationChanges = ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
    public class SavedSearchViewActivity : BaseActivity
    {
        /// <summary>
        /// Virtual so that a subclass can supply another layout; that layout must still contain the
        /// caption and list ids that OnCreate looks up.
        /// </summary>
        protected virtual int ContentLayout
        {
            get { return Resource.Layout.searchSavedlist; }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(ContentLayout);

            Title = ResourceStringConstants.CONTEXUAL_FILTER_SEARCH_HEADER;
            SetTextViewText(Resource.Id.savedSearchTextView, ResourceStringConstants.CONTEXUAL_FILTER_SAVED_SEARCH_HEADER);
            SetTextViewText(Resource.Id.recentSearchTextView, ResourceStringConstants.CONTEXUAL_FILTER_PAST_SEARCH_HEADER);

            SetUpList(Resource.Id.listSavedSearches, BootStrapper.SavedFilterList);
            SetUpList(Resource.Id.listRecentSearches, BootStrapper.PastSearchedList);
        }

        private void SetUpList(int listId, List<string> searches)
        {
            var listView = FindViewById<ListView>(listId);
            listView.Adapter = new ArrayAdapter<string>(this, global::Android.Resource.Layout.SimpleListItem1, searches);
            // The handler reads the same list that was given to the adapter, so e.Position picks
            // out the tapped entry's text.
            listView.ItemClick += (sender, e) =>
            {
                var intent = new Intent();
                intent.PutExtra(ArgumentConstants.SEARCHDATA, searches[e.Position]);
                SetResult(Result.Ok, intent);
                Finish();
            };
        }
    }
}
