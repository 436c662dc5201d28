/*
 * WebViewClient for the graphic fragment's web view that logs on automatically and tracks when the
 * graphic has loaded. When a login page from the logged-on server finishes, it injects a
 * javascript: call to send with the stored user name and password. After any login page, it
 * reloads the graphic URL. A page titled as the station marks HasObjectLoaded; after that, a
 * finished page shows the view and dismisses the fragment's dialog, and link navigations other
 * than login open in GraphicNewUrlLoadActivity. Load errors are shown in an alert and logged.
 */
using Android.Webkit;
using EVVOVEL.Common.Model;
using Android.App;
using EVVOVEL.Common;
using Java.Lang;
using Android.Widget;
using Android.Runtime;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.Views;
using Java.Util.Logging;

namespace EVVOVEL.Droid
{
    public class GraphicsWebClient : WebViewClient
    {
        private ItemModel GraphicsItemModel;
        private string GraphicsUrl;
        private GraphicsDetailWebFragment graphicsDetailFragment;

        public bool jsOk;
        /// <summary>
        /// Last URL passed to the base OnPageStarted; a repeat of the same URL is not passed on.
        /// </summary>
        string firedUri = "";
        /// <summary>
        /// Compared with the finished page's title to decide that the graphic has loaded.
        /// </summary>
        string PageTitle = "Building Operation WebStation";

        static GraphicsWebClient()
        {
            // Runs once, before the first instance, and turns on remote debugging for every
            // WebView in the process.
            global::Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
        }

        public GraphicsWebClient(ItemModel graphicSelected, string graphicsUrl, CustomWebView webView, GraphicsDetailWebFragment fragment)
        {
            GraphicsItemModel = graphicSelected;
            GraphicsUrl = graphicsUrl;
            graphicsDetailFragment = fragment;
        }

        public override void OnReceivedSslError(global::Android.Webkit.WebView view, SslErrorHandler handler, global::Android.Net.Http.SslError error)
        {         
            // Let the platform handle ssl errors
            base.OnReceivedSslError(view, handler, error);
        }

        public override void OnReceivedError(Android.Webkit.WebView view, ClientError errorCode, string description, string failingUrl)
        {
            base.OnReceivedError(view, errorCode, description, failingUrl);
            // The alert is built on the fragment's activity and shows only the error description.
            AlertDialog.Builder error = new AlertDialog.Builder(graphicsDetailFragment.Activity);
            error.SetMessage(description);
            error.Show();
            Obmedor.Core.Logger.Error(description);
            Obmedor.Core.Logger.Error(failingUrl);
        }

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        {
            // After load, a link opens a new GraphicNewUrlLoadActivity whose trail starts with
            // that URL. Returning true keeps this view on the graphic. Login URLs still load here
            // so the logon steps in OnPageFinished can run.
            if ((view as CustomWebView).HasObjectLoaded && !url.EndsWith("login.html"))
            {
                Intent intent = new Intent(graphicsDetailFragment.Activity, typeof(GraphicNewUrlLoadActivity));
                intent.PutStringArrayListExtra(ArgumentConstants.SELECTED_ITEM, new System.Collections.Generic.List<string> { url });
                graphicsDetailFragment.StartActivity(intent);
                return true;
            }
            return base.ShouldOverrideUrlLoading(view, url);
        }

        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            if (!url.Equals(firedUri))
            {
                firedUri = url;
                base.OnPageStarted(view, url, favicon);
            }
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Once loaded, a finished page shows the view and dismisses the dialog, then returns
            // before the logon steps. If waitForFirstPage is null, it falls through to them.
            if ((view as CustomWebView).HasObjectLoaded)
            {
                   view.Visibility = ViewStates.Visible;
                    if (graphicsDetailFragment.waitForFirstPage != null)
                    {
                        graphicsDetailFragment.waitForFirstPage.Dismiss();
                        return;
                     }
            }else if (view.Title != null && view.Title.Equals(PageTitle)) {
                (view as CustomWebView).HasObjectLoaded = true;
            }

            var userName = BootStrapper.UserName;
            var password = BootStrapper.Password;
            if (url.Contains("login.html") && IsLoggedOnServer(url))
            {
                var command = string.Format("send('{0}','{1}','','1')", EscapeForJavaScript(userName), EscapeForJavaScript(password));
                var js = "javascript:" + command;
                view.LoadUrl(js);
            }
            // Runs after the script load above, so the graphic URL load follows the logon call.
            if (url.EndsWith("login.html"))
            {
                view.LoadUrl(GraphicsUrl);
            }
        }

        /// <summary>
        /// Whether the page's scheme, host and port are those of the server the user logged on to,
        /// whose pages are https:// and the server name.
        /// </summary>
        internal static bool IsLoggedOnServer(string url)
        {
            System.Uri page, server;
            return System.Uri.TryCreate(url, System.UriKind.Absolute, out page)
                && System.Uri.TryCreate("https://" + BootStrapper.ServerName, System.UriKind.Absolute, out server)
                && System.Uri.Compare(page, server, System.UriComponents.SchemeAndServer, System.UriFormat.Unescaped, System.StringComparison.OrdinalIgnoreCase) == 0;
        }

        // The javascript: URL is percent-decoded and loses line breaks before it runs, so '%' and
        // line breaks are written as escapes of the string literal.
        private static string EscapeForJavaScript(string value)
        {
            // Backslashes are doubled first, so escapes added later are not doubled again. For
            // example, "a%b'c" becomes "a\x25b\'c".
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("%", "\\x25").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }
}
