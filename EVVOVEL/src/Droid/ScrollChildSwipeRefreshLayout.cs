using Android.Content;
using Android.Util;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// The swipe-to-refresh container of the alarm and tree lists, inflated from layouts.
    /// </summary>
    public class ScrollChildSwipeRefreshLayout : Android.Support.V4.Widget.SwipeRefreshLayout
    {
        public ScrollChildSwipeRefreshLayout(Context context) : base(context)
        {
        }

        public ScrollChildSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
