using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace EVVOVEL.Droid
{
    public static class ExtensionsAndroid
    {
        /// <summary>
        /// Shows a date-time text in the device's format (short date, long time); text that is
        /// not a date-time, such as an empty time stamp, is returned as it is.
        /// </summary>
        public static string FormatDateTime(this string dateTime, Context context)
        {
            DateTime value;
            return DateTime.TryParse(dateTime, out value) ? value.ToString("G") : dateTime;
        }

        /// <summary>
        /// Releases the drawables of a view tree when its screen is destroyed, so they do not keep
        /// the views alive.
        /// </summary>
        public static void UnBindDrawables(View view)
        {
            if (view == null)
                return;
            if (view.Background != null)
                view.Background.SetCallback(null);
            var group = view as ViewGroup;
            if (group != null && !(view is AdapterView))
            {
                for (int i = 0; i < group.ChildCount; i++)
                    UnBindDrawables(group.GetChildAt(i));
                group.RemoveAllViews();
            }
        }
    }
}
