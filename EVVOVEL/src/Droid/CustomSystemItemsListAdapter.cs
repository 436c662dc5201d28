using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using EVVOVEL.Common.Model;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Rows of the system and custom view lists, with the row view ids of CustomSystemListItem.
    /// </summary>
    public class CustomSystemItemsListAdapter : BaseAdapter<ItemModel>
    {
        public CustomSystemItemsListAdapter(Context context, int layoutId, List<ItemModel> objects)
            : base(context, layoutId, objects, Resource.Id.customSystemImageView, Resource.Id.customSystemItemNameTextView,
                   Resource.Id.customSystemItemDescriptionTextview, Resource.Id.customSytemItemValueTextView,
                   Resource.Id.customSystemUnitTextView, Resource.Id.navigationArrow)
        {
        }

        /// <summary>
        /// Rows size their value column by orientation, so they are drawn again.
        /// </summary>
        public void SetOrientationInfo(Configuration configuration)
        {
            CurrentConfiguration = configuration;
            NotifyDataSetChanged();
        }
    }
}
