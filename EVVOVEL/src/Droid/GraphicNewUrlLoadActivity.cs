/*
 * Landscape activity that shows one URL in a full-screen CustomWebView, taking the last entry of a
 * URL list from its intent as the page to load. The list works as a navigation trail:
 * NewUrlLoadClient and NewUrlLoadChromiumClent append a URL to UrlList, start a new instance with
 * the longer list and finish the current one. OnCreate sets the title from the URL, shows a
 * blocking progress dialog that turns into a timeout alert if nothing dismisses it, then
 * configures the web view with both clients and loads the page while invisible. The clients make
 * the view visible and dismiss waitForFirstPage once loading completes, or call FinishWebView when
 * a login page is reached.
 */
using Android.App;
using Java.Interop;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Obmedor.Core;
using Android.Support.V4.Widget;
using Android.Webkit;
using EVVOVEL.Common;
using System.Linq;
using System.IO;
using Android.Content;
using CyvoVo;
using System;
using System.Collections.Generic;
using Android.Views;
using System.Threading.Tasks;
using EVVOVEL.Common.Model;
using EVVOVEL.Common.Business;
using Android.Provider;
using Android.Runtime;
using Java.IO;
using Android.Content.PM;
using Android.Database;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Orientation and screen size changes are declared as handled, so rotating does not recreate
    /// the activity and reload the page.
    /// </summary>
    [Activity(WindowSoftInputMode = global::Android.Views.SoftInput.AdjustPan, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Landscape)]
    public class GraphicNewUrlLoadActivity : BaseActivity
    {
        private CustomWebView NewUrlWebView;
        private string UrlToBeLoaded;
        /// <summary>
        /// Public so NewUrlLoadClient can dismiss it when the page is shown.
        /// </summary>
        public ProgressDialog waitForFirstPage;
        /// <summary>
        /// Navigation trail; the last entry is the page this instance shows.
        /// </summary>
        public List<string> UrlList = new List<string>();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The intent must carry a list under SELECTED_ITEM with at least one entry, or Last
            // throws. ToList gives a List the clients can Add to.
            UrlList = Intent.GetStringArrayListExtra(ArgumentConstants.SELECTED_ITEM).ToList();
            // For example, a list [A, B] makes this instance show B.
            UrlToBeLoaded = UrlList.Last();
            SetContentView(Resource.Layout.graphics_new_url);

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            // AssignTitle reads UrlToBeLoaded, so it must run after the line above.
            AssignTitle();
            InstantiateProgressDialog();
            // The web view is created in code and laid over the inflated layout with
            // AddContentView, filling the window.
            NewUrlWebView = new CustomWebView(this);
            AddContentView(NewUrlWebView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
            // LoadNewPage needs NewUrlWebView, so it runs after the view is created.
            LoadNewPage();
        }

        /// <summary>
        /// async void: OnCreate carries on while the delay runs.
        /// </summary>
        private async void InstantiateProgressDialog()
        {
            waitForFirstPage = ProgressDialog.Show(this, null, "");
            waitForFirstPage.SetContentView(Resource.Layout.progressBox);
            waitForFirstPage.SetCancelable(false);
            waitForFirstPage.SetCanceledOnTouchOutside(false);
            // If the dialog is still showing after timeoutDuration, no client has dismissed it,
            // and the load is treated as timed out.
            await Task.Delay(BootStrapper.timeoutDuration);
            if (waitForFirstPage != null && waitForFirstPage.IsShowing)
            {
                waitForFirstPage.Dismiss();
                ShowAlertView();
            }
        }

        /// <summary>
        /// Builds an alert from the custom_alert layout with the timeout texts. The OK button only
        /// cancels the dialog.
        /// </summary>
        private void ShowAlertView()
        {
            var builder = new AlertDialog.Builder(this);
            var alertView = LayoutInflater.From(ApplicationContext).Inflate(Resource.Layout.custom_alert, null);
            var okButton = alertView.FindViewById<Button>(Resource.Id.alertButton);
            var messageText = alertView.FindViewById<TextView>(Resource.Id.alertMessage);
            var titleText = alertView.FindViewById<TextView>(Resource.Id.alertTitle);
            messageText.Text = CyvoVo.ResourceStringConstants.LOGON_CONNECTION_TIMEOUT_ERROR;
            titleText.Text = CyvoVo.ResourceStringConstants.TIMEOUTTITLE;
            builder.SetView(alertView);
            okButton.Text = CyvoVo.ResourceStringConstants.OK;
            var dialog = builder.Create();
            dialog.Show();
            okButton.Click += (senderButton, eButton) =>
            {
                dialog.Cancel();
            };
        }

        private void AssignTitle()
        {
            string title;
            string serverNameToBeUsed = BootStrapper.ServerName;
            // For example, a ServerName of "host:443" becomes "host". IndexOf finds the first
            // colon.
            if (BootStrapper.ServerName.EndsWith(":443"))
            {
                serverNameToBeUsed = BootStrapper.ServerName.Remove(BootStrapper.ServerName.IndexOf(":"));
            }
            if (UrlToBeLoaded.Contains(serverNameToBeUsed))
            {
                string[] urlSegments = UrlToBeLoaded.Split('/');
                title = System.Uri.UnescapeDataString(urlSegments[urlSegments.Length - 1]);
            }
            else
            {
                title = UrlToBeLoaded;
            }

            Title = title;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.graphics_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Home acts as Back, settings opens SettingsActivity, and log off goes through UIHelper.
        /// Every case still returns the base result.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;

            switch (id)
            {
                case Android.Resource.Id.Home:
                    //Go back stuff here
                    OnBackPressed();
                    break;
                case Resource.Id.actionSettings:
                    Intent settingsIntent = new Intent(this, typeof(SettingsActivity));
                    this.StartActivity(settingsIntent);
                    break;
                case Resource.Id.actionLogoff:
                    UIHelper.LogOff(this);
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        public override void OnBackPressed()
        {

            base.OnBackPressed();

        }

        /// <summary>
        /// Goes one step back in the trail: [A, B, C] restarts showing B. The new instance calls
        /// Last on the list, so the list needs at least two entries. Nothing happens unless the
        /// user is logged in.
        /// </summary>
        private void StartNewUrlActivity()
        {
            if (BootStrapper.HasLoggedIn)
            {
                UrlList.RemoveAt(UrlList.Count - 1);
                Intent intent = new Intent(this, typeof(GraphicNewUrlLoadActivity));
                intent.PutStringArrayListExtra(ArgumentConstants.SELECTED_ITEM, UrlList);
                StartActivity(intent);
                Finish();
            }
        }

        private void LoadNewPage()
        {
            // JavaScript is needed for the logon script that NewUrlLoadClient injects. Unlike the
            // fragment, this view shows the built-in zoom controls.
            NewUrlWebView.Settings.JavaScriptEnabled = true;
            NewUrlWebView.Settings.DomStorageEnabled = true;
            NewUrlWebView.Settings.DatabaseEnabled = true;
            NewUrlWebView.Settings.LoadWithOverviewMode = true;
            NewUrlWebView.Settings.UseWideViewPort = true;
            NewUrlWebView.Settings.BuiltInZoomControls = true;
            NewUrlWebView.Settings.DisplayZoomControls = true;
            NewUrlWebView.SetWebViewClient(new NewUrlLoadClient(UrlToBeLoaded, this));
            NewUrlWebView.SetWebChromeClient(new NewUrlLoadChromiumClent(UrlToBeLoaded, NewUrlWebView, this));
            // The view stays hidden until a client decides the page has loaded.
            NewUrlWebView.Visibility = ViewStates.Invisible;
            NewUrlWebView.LoadUrl(UrlToBeLoaded);
        }

        /// <summary>
        /// Called by NewUrlLoadClient when navigation reaches a login page.
        /// </summary>
        public void FinishWebView()
        {
            if (this != null)
            {
                Finish();
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        protected override void OnDestroy()
        {

            base.OnDestroy();
            // Destroy releases the web view once the activity itself is torn down.
            NewUrlWebView.Destroy();

        }
    }
}
