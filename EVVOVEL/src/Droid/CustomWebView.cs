/*
 * A WebView subclass that passes every touch to a gesture detector before the normal WebView
 * handling, and carries a HasObjectLoaded flag. The web and chrome clients set and read that flag
 * to decide when a page counts as loaded.
 */
using Android.Webkit;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Gestures;
using Java.Lang;
using Android.Widget;
using Android.Graphics;
using Android.Runtime;

namespace EVVOVEL.Droid
{
    public class CustomWebView : WebView
    {
        private GestureDetector mGestDetector;
        /// <summary>
        /// Starts false. GraphicsWebClient and NewUrlLoadChromiumClent set it once the page title
        /// matches the station title, and the clients read it to decide whether to show the view or
        /// open links elsewhere.
        /// </summary>
        public bool HasObjectLoaded;

        public CustomWebView(Context context) : base(context)
        {
            if (mGestDetector == null)
            {
                // Both constructors build the detector, so it exists whichever constructor
                // inflation or code uses.
                mGestDetector = new GestureDetector(context, new MyGestListener());
            }
        }

        public CustomWebView(Context context, IAttributeSet attribute) : base(context, attribute)
        {
            if (mGestDetector == null)
            {
                mGestDetector = new GestureDetector(context, new MyGestListener());
            }
        }

        protected override void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
        }


        public override bool OnTouchEvent(MotionEvent e)
        {
            if (mGestDetector != null)
            {
                // The detector's result is ignored, so gesture detection never consumes a touch.
                mGestDetector.OnTouchEvent(e);
            }

            // The return value always comes from the base WebView handling.
            return base.OnTouchEvent(e);
        }

        public override IOnFocusChangeListener OnFocusChangeListener
        {
            get
            {
                return base.OnFocusChangeListener;
            }
            set {
                base.OnFocusChangeListener = value;
               
            }
        }

        private class MyGestListener : GestureDetector.SimpleOnGestureListener
        {
            private bool printedMainLooperStackTrace;

            /// <summary>
            /// Returning true from OnDown lets the detector keep tracking the rest of the gesture.
            /// Every other callback keeps the base behaviour.
            /// </summary>
            public override bool OnDown(MotionEvent e)
            {
                return true;
            }
        }
    }
}
