/*
 * Fragment that shows one graphic item in a CustomWebView. OnCreateView reads the item from JSON
 * in Arguments, sets the action bar title, and adds the web view to the inflated RelativeLayout. A
 * kept rootView is returned as it is. Each OnResume sets cookies for the item's URL and loads it
 * while invisible through GraphicsWebClient, which shows the view and dismisses waitForFirstPage
 * once loaded. A touch release shows custom zoom controls that a timer hides again. NumberOfZooms
 * counts the net zoom-ins so OnDestroyView can zoom back out before it destroys the view and
 * clears rootView.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Views;
using Android.Widget;
using EVVOVEL.Common;
using EVVOVEL.Common.Business;
using EVVOVEL.Common.Model;
using CyvoVo;
using Java.Interop;
using System.Globalization;
using Android.Runtime;
using Android.Webkit;
using Android.Support.V4.Widget;
using Obmedor.Core;

namespace EVVOVEL.Droid
{
    public class GraphicsDetailWebFragment : BaseFragment
    {
        private string GraphicsUrl;
        private ItemModel GraphicItemModel;
        /// <summary>
        /// Public so GraphicsWebClient can dismiss it once the page is shown.
        /// </summary>
        public ProgressDialog waitForFirstPage;
        /// <summary>
        /// Built on a MutableContextWrapper so a kept instance can be rebound to a new Activity in
        /// OnCreateView.
        /// </summary>
        private CustomWebView mGraphicsWebView;

        public override void OnCreate(Bundle savedInstanceState)
        {
            // The progress dialog starts here, before any view or load exists. Its timeout runs
            // from fragment creation.
            SetHasOptionsMenu(true);
            InstantiateProgressDialog();
            // Uses the application context and starts hidden. It is shown only after a touch
            // release in AddZoomView.
            zoomControls = new ZoomControls(Activity.ApplicationContext);
            zoomControls.Visibility = ViewStates.Invisible;
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Same timeout scheme as the activity: if the dialog is still showing after
        /// timeoutDuration, it is dismissed and the timeout alert appears.
        /// </summary>
        private async void InstantiateProgressDialog()
        {
            waitForFirstPage = ProgressDialog.Show(Activity, null, "");
            waitForFirstPage.SetContentView(Resource.Layout.progressBox);
            waitForFirstPage.SetCancelable(false);
            waitForFirstPage.SetCanceledOnTouchOutside(false);
            await Task.Delay(BootStrapper.timeoutDuration);
            if (waitForFirstPage != null && waitForFirstPage.IsShowing)
            {
                waitForFirstPage.Dismiss();
                ShowAlertView();
            }
        }

        private void ShowAlertView()
        {
            var builder = new AlertDialog.Builder(Activity);
            var alertView = LayoutInflater.From(Activity.ApplicationContext).Inflate(Resource.Layout.custom_alert, null);
            var okButton = alertView.FindViewById<Button>(Resource.Id.alertButton);
            var messageText = alertView.FindViewById<TextView>(Resource.Id.alertMessage);
            var titleText = alertView.FindViewById<TextView>(Resource.Id.alertTitle);
            messageText.Text = ResourceStringConstants.LOGON_CONNECTION_TIMEOUT_ERROR;
            titleText.Text = ResourceStringConstants.TIMEOUTTITLE;
            builder.SetView(alertView);
            okButton.Text = ResourceStringConstants.OK;
            var dialog = builder.Create();
            dialog.Show();
            okButton.Click += (senderButton, eButton) =>
            {
                dialog.Cancel();
            };
        }

        /// <summary>
        /// The built-in on-screen zoom buttons are hidden because the fragment's own zoomControls
        /// replace them. The client gets the fragment so it can dismiss the dialog and start
        /// activities.
        /// </summary>
        private void AssignWebViewProperties()
        {
            mGraphicsWebView.Settings.JavaScriptEnabled = true;
            mGraphicsWebView.Settings.DomStorageEnabled = true;
            mGraphicsWebView.Settings.DatabaseEnabled = true;
            mGraphicsWebView.Settings.LoadWithOverviewMode = true;
            mGraphicsWebView.Settings.UseWideViewPort = true;
            mGraphicsWebView.Settings.BuiltInZoomControls = true;
            mGraphicsWebView.Settings.DisplayZoomControls = false;
            mGraphicsWebView.SetWebViewClient(new GraphicsWebClient(GraphicItemModel, GraphicsUrl, mGraphicsWebView, this));
            mGraphicsWebView.Visibility = ViewStates.Invisible;
            mGraphicsWebView.LoadUrl(GraphicsUrl);
        }

        /// <summary>
        /// On failure the error is only logged and GraphicItemModel keeps its old value, so the
        /// Name access in OnCreateView throws and is caught there.
        /// </summary>
        private void FetchGraphicsDataFromTreeView()
        {
            try
            {
                GraphicItemModel = JsonSerializer<ItemModel>.Deserialize(Arguments.GetString(ArgumentConstants.SELECTED_ITEM));
            }
            catch (System.Exception e)
            {
                Logger.Error(e.Message);
            }
        }

        /// <summary>
        /// The cookies must be set and synced before AssignWebViewProperties calls LoadUrl, so the
        /// first request carries them. Any failure is logged and the page is not loaded.
        /// </summary>
        private void CallWebRequest()
        {
            try
            {
                var syncManager = CookieSyncManager.CreateInstance(Activity);
                var cManager = CookieManager.Instance;
                cManager.SetAcceptCookie(true);
                // The URL is formed from the item's Id and is also the cookie scope for the lines
                // below.
                GraphicsUrl = CustomSystemBusiness.FormWebViewUrlAndroid(GraphicItemModel.Id).ToString();
                cManager.SetCookie(GraphicsUrl, "UseTP=X");

                if (BootStrapper.UsesMetricSystem)
                {
                    cManager.SetCookie(GraphicsUrl, "Webstation-Locale-Units=SI");
                }
                else
                {
                    cManager.SetCookie(GraphicsUrl, "Webstation-Locale-Units=US");
                }

                // For example, a culture string "en_US" or "en-US" becomes the cookie
                // "Webstation-Locale=en-US".
                string culture = CultureInfo.CurrentCulture.ToString().Replace("_", "-");
                cManager.SetCookie(GraphicsUrl, "Webstation-Locale=" + culture);
                syncManager.Sync();

                AssignWebViewProperties();
            }
            catch (System.Exception e) { Logger.Error(e.Message); }
        }

        /// <summary>
        /// This runs on every resume, so the cookies are reset and the page reloads each time the
        /// fragment comes back. It is skipped while the activity is finishing.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            if (Activity.IsFinishing)
            {
                return;
            }

            CallWebRequest();
          
        }

        public override View OnCreateView(LayoutInflater layoutInflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                // A kept view already holds the web view and zoom controls, so nothing is added
                // again.
                if (rootView != null)
                {
                    return rootView;
                }

                FetchGraphicsDataFromTreeView();
                Activity.ActionBar.Title = GraphicItemModel.Name;

                rootView = layoutInflater.Inflate(Resource.Layout.graphics_webview, container, false);

                // A kept web view is reused, with its wrapper pointed at the current Activity.
                if (mGraphicsWebView == null)
                {
                    mGraphicsWebView = new CustomWebView(new MutableContextWrapper(Activity));
                }
                else
                {
                    var context = mGraphicsWebView.Context as MutableContextWrapper;
                    context.SetBaseContext(Activity);
                }

                (rootView as RelativeLayout).AddView(mGraphicsWebView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

                AddZoomView();
            }
            catch (System.Exception e) { Logger.Error(e.Message); }

            // The focus handler only logs focus changes.
            rootView.FocusChange += (sender, args) => {
                if (args.HasFocus)
                {
                    Logger.Verbose("Has Focus");
                }
                else {
                    Logger.Verbose("Last Focus");
                }
            };
            return rootView;
        }

        /// <summary>
        /// Replaced with a fresh instance in OnDestroyView.
        /// </summary>
        private ZoomControls zoomControls;
        /// <summary>
        /// Net zoom level from the custom controls: +1 per zoom-in, -1 per zoom-out.
        /// </summary>
        private int NumberOfZooms;
        /// <summary>
        /// Created on the first touch release. Disposed and set to null in OnDestroyView.
        /// </summary>
        private ObmedorTimer zoomControlsTimer;

        public void DisableZoomControls(object sender, EventArgs e)
        {
      

            // Changing view visibility must happen on the UI thread, so the timer callback posts
            // its work there.
            Activity.RunOnUiThread(() =>
           {
               zoomControls.Visibility = ViewStates.Invisible;
               zoomControlsTimer.Stop();
           });
        }

        private void AddZoomView()
        {
            // The handler passes each event on to OnTouchEvent so the web view still receives the
            // touch.
            mGraphicsWebView.Touch += (sender, e) =>
            {
                if (e.Event.Action == MotionEventActions.Up)
                {
                    if (zoomControlsTimer == null)
                    {
                        zoomControlsTimer = new ObmedorTimer();
                    }

                    // Each release restarts the hide timer, so the controls stay visible while the
                    // user keeps touching.
                    zoomControlsTimer.Start(2, DisableZoomControls);
                    zoomControls.Visibility = ViewStates.Visible;
                }
                mGraphicsWebView.OnTouchEvent(e.Event);
            };
            zoomControls.ZoomInClick += (c, e) =>
            {
                this.mGraphicsWebView.ZoomIn();
                // The controls only become visible after a touch release, which creates the timer,
                // so it is set when this handler runs. Each click restarts the hide delay.
                zoomControlsTimer.Stop();
                zoomControlsTimer.Start(2, DisableZoomControls);
                NumberOfZooms++;
            };
            zoomControls.ZoomOutClick += (c, e) =>
            {
                this.mGraphicsWebView.ZoomOut();
                zoomControlsTimer.Stop();
                zoomControlsTimer.Start(2, DisableZoomControls);
                NumberOfZooms--;
            };
            RelativeLayout.LayoutParams zoomControlParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            // Places the controls at the bottom-right of the root layout.
            zoomControlParams.AddRule(LayoutRules.AlignParentBottom);
            zoomControlParams.AddRule(LayoutRules.AlignParentRight);
            (rootView as RelativeLayout).AddView(zoomControls, zoomControlParams);
        }

        public void FinishWebView()
        {
            // Finishes the host activity if the fragment is still attached.
            if (Activity != null)
            {
                Activity.Finish();
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }


        public override void OnPause()
        {
            if (mGraphicsWebView != null)
            {
                // Stops any load in progress while the fragment is not in front.
                mGraphicsWebView.StopLoading();
            }

            base.OnPause();
        }


        public override void OnStop()
        {
            if (rootView != null)
            {
                if (mGraphicsWebView != null)
                {
                    mGraphicsWebView.StopLoading();
                    mGraphicsWebView.ClearFocus();
                }
                (rootView as RelativeLayout).ClearFocus();
            }
            base.OnStop();
        }

        /// <summary>
        /// OnDestroyView stops loading, then disposes and clears the timer so a new one is made for
        /// the next view.
        /// </summary>
        public override void OnDestroyView()
        {
            if (mGraphicsWebView != null) {
                mGraphicsWebView.StopLoading();
            }
            if (zoomControlsTimer != null) {
                zoomControlsTimer.Dispose();
            }
            zoomControlsTimer = null;
         
            // Undoes the net zoom: with NumberOfZooms at 3, ZoomOut runs three times. A negative
            // count is left unchanged.
            while (NumberOfZooms > 0) {
                NumberOfZooms--;
                if (mGraphicsWebView != null) {
                    mGraphicsWebView.ZoomOut();
                }
            }

            if (rootView != null) {
                (rootView as RelativeLayout).RemoveView(zoomControls);
                // The next view gets fresh zoom controls, so their click handlers are not added twice.
                zoomControls = new ZoomControls(Activity.ApplicationContext);
                zoomControls.Visibility = ViewStates.Invisible;
                (rootView as RelativeLayout).RemoveView(mGraphicsWebView);
                // The web view is destroyed and set to null, and rootView is cleared, so the next
                // OnCreateView inflates a new layout and builds a new CustomWebView.
                mGraphicsWebView.ClearFocus();
                mGraphicsWebView.Destroy();
                mGraphicsWebView = null;
                (rootView as RelativeLayout).ClearFocus();
                rootView = null;
            }
            base.OnDestroyView();
        }
    }
}
