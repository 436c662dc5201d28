/*
 * WebViewClient for GraphicNewUrlLoadActivity. Navigating to a login page closes the activity.
 * Navigating to a URL that does not contain the server name, while logged in, appends it to
 * UrlList and restarts the activity on it. For pages on the server, a finished page shows the view
 * once HasObjectLoaded is set, and a login page from the logged-on server gets credentials
 * injected before the original URL is reloaded. Pages off the server are shown as soon as they
 * finish.
 */
using System;
using Android.App;
using EVVOVEL.Common;
using CyvoVo;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Uri = Android.Net.Uri;
using Android.Content;
using Android.Support.V4.Widget;
using Javax.Net.Ssl;

namespace EVVOVEL.Droid
{
    public class NewUrlLoadClient : WebViewClient
    {
        private string UrlToBeLoaded;
        Context myContext;

        public NewUrlLoadClient(string url, Context context)
        {
            myContext = context;
            UrlToBeLoaded = url;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // The login check comes first, so a login URL closes the activity even when the URL is
            // off the server.
            if (url.EndsWith("login.html"))
            {
                (myContext as GraphicNewUrlLoadActivity).FinishWebView();
                return true;
            }
            else if (!url.Contains(BootStrapper.ServerName) && BootStrapper.HasLoggedIn)
            {
                // With any other context, the URL falls through to the base handling.
                if (myContext is GraphicNewUrlLoadActivity)
                {
                    StartNewUrlActivity(url);
                    return true;
                }
            }

            return base.ShouldOverrideUrlLoading(view, url);
        }

        /// <summary>
        /// For example, UrlList [A] and url B start a new instance with [A, B] showing B, and this
        /// one finishes.
        /// </summary>
        private void StartNewUrlActivity(string url)
        {
            (myContext as GraphicNewUrlLoadActivity).UrlList.Add(url);
            Intent intent = new Intent(myContext as GraphicNewUrlLoadActivity, typeof(GraphicNewUrlLoadActivity));
            intent.PutStringArrayListExtra(ArgumentConstants.SELECTED_ITEM, (myContext as GraphicNewUrlLoadActivity).UrlList);
            (myContext as GraphicNewUrlLoadActivity).StartActivity(intent);
            (myContext as GraphicNewUrlLoadActivity).Finish();
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Branches on the URL this activity was opened with, not the URL that just finished.
            if (UrlToBeLoaded.Contains(BootStrapper.ServerName))
            {
                if ((view as CustomWebView).HasObjectLoaded)
                {
                 
                        view.Visibility = ViewStates.Visible;
                        if ((myContext as GraphicNewUrlLoadActivity).waitForFirstPage != null)
                        {
                            (myContext as GraphicNewUrlLoadActivity).waitForFirstPage.Dismiss();
                        }
                }

                var userName = BootStrapper.UserName;
                var password = BootStrapper.Password;
                // Credentials are injected only when the login page comes from the logged-on
                // server.
                if (url.Contains("login.html") && GraphicsWebClient.IsLoggedOnServer(url))
                {
                    var command = string.Format("send('{0}','{1}','','1')", EscapeForJavaScript(userName), EscapeForJavaScript(password));
                    var js = "javascript:" + command;
                    view.LoadUrl(js);
                }

                // Reloads the original page after any login page on the server, following the
                // injected logon call.
                if (url.EndsWith("login.html"))
                {
                    view.LoadUrl(UrlToBeLoaded);
                }
            }
            else {
                // A page off the server has no station-title check, so it is shown as soon as it
                // finishes.
                view.Visibility = ViewStates.Visible;
                if ((myContext as GraphicNewUrlLoadActivity).waitForFirstPage != null)
                {
                    (myContext as GraphicNewUrlLoadActivity).waitForFirstPage.Dismiss();
                }
            }
        }

        // '%' and line breaks as escapes: the javascript: URL is percent-decoded and loses line breaks.
        private static string EscapeForJavaScript(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("%", "\\x25").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
