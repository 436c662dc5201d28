/*
 * Binds FavoritesModel rows using view holders: each newly inflated row stores a FavoriteRow of
 * its three views as a tag keyed by the layout id, and a recycled row reuses it. Count, the
 * indexer and GetView all read Data. BackUpData keeps the list given to the constructor.
 * SearchInAdapter builds a new filtered list from BackUpData rather than shrinking the shared one,
 * then redraws.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Rows of favourite servers and folders: icon, name and description. BackUpData is the whole
    /// folder that a search filters Data from.
    /// </summary>
    class FavoritesAdapter : Android.Widget.BaseAdapter<FavoritesModel>
    {
        private Context mContext;
        private int layoutResourceId;

        /// <summary>
        /// Positions follow Data, so after a search position 0 is the first match rather than the
        /// first favourite.
        /// </summary>
        public JavaList<FavoritesModel> Data;
        public JavaList<FavoritesModel> BackUpData;

        public FavoritesAdapter(Context context, int resourceId, JavaList<FavoritesModel> objects)
        {
            mContext = context;
            layoutResourceId = resourceId;
            Data = objects;
            // Both fields start as the same list object, so until a search, a change made through
            // one shows in the other.
            BackUpData = objects;
        }

        public override long GetItemId(int position)
        {
            // The id is only the position, so the same favourite gets a different id once the list
            // is filtered.
            return position;
        }

        public override int Count
        {
            get { return Data.Count; }
        }

        public override FavoritesModel this[int index]
        {
            get { return Data[index]; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var row = convertView;
            FavoriteRow favoriteRow;
            if (row != null)
            {
                favoriteRow = (FavoriteRow)row.GetTag(layoutResourceId);
            }
            else
            {
                // mContext must be an Activity, or this cast throws.
                row = ((Activity)mContext).LayoutInflater.Inflate(layoutResourceId, parent, false);
                favoriteRow = new FavoriteRow();
                favoriteRow.Icon = (ImageView)row.FindViewById(Resource.Id.favoritesListItemImage);
                favoriteRow.Name = (TextView)row.FindViewById(Resource.Id.favoritesListItemName);
                favoriteRow.Description = (TextView)row.FindViewById(Resource.Id.favoritesListItemDescription);
                row.SetTag(layoutResourceId, favoriteRow);
            }
            var item = Data[position];
            // The icon was chosen for the model type by Helper.FixItemIcons.
            favoriteRow.Icon.SetImageResource(item.Icon);
            favoriteRow.Name.Text = item.Name;
            favoriteRow.Description.Text = item.Description;
            return row;
        }

        /// <summary>
        /// Shows the favourites whose name contains the text, ignoring case, and returns them; an
        /// empty text shows them all.
        /// </summary>
        public JavaList<FavoritesModel> SearchInAdapter(string searchText)
        {
            // ToLower uses the current culture; a null searchText or a favourite with a null Name
            // throws.
            string text = searchText.ToLower();
            // Each call filters the full backup, so typing "kit" after "ki" searches all
            // favourites again, and "Kitchen" still matches.
            Data = new JavaList<FavoritesModel>(BackUpData.Where(item => item.Name.ToLower().Contains(text)));
            NotifyDataSetChanged();
            return Data;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored on a view with SetTag.
        /// </summary>
        protected class FavoriteRow : Java.Lang.Object
        {
            public ImageView Icon;
            public TextView Name;
            public TextView Description;
        }
    }
}
