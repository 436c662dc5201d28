/*
 * WebChromeClient for GraphicNewUrlLoadActivity's web view. It marks the view as loaded when
 * progress reaches 100 on a page titled as the station. After that, a title arriving for a
 * different URL on the logged-on server counts as in-page navigation: the URL is appended to the
 * activity's UrlList and the activity restarts on it.
 */
using Android.Content;
using Android.Webkit;
using Java.Net;
using EVVOVEL.Common;
using CyvoVo;

namespace EVVOVEL.Droid
{
    public class NewUrlLoadChromiumClent : WebChromeClient
    {
        /// <summary>
        /// Latest page title, read by OnProgressChanged.
        /// </summary>
        private string Title;
        private string UrlToBeLoaded;
        Context myContext;

        public NewUrlLoadChromiumClent(string urlToBeLoaded, CustomWebView webView, Context context)
        {
            UrlToBeLoaded = urlToBeLoaded;
            myContext = context;
        }

        public override void OnReceivedTitle(WebView view, string title)
        {
            string serverNameToBeUsed = BootStrapper.ServerName;
            // Drops ":443" the same way AssignTitle does, so "host:443" is matched as "host".
            if (BootStrapper.ServerName.EndsWith(":443"))
            {
                serverNameToBeUsed = BootStrapper.ServerName.Remove(BootStrapper.ServerName.IndexOf(":"));
            }
            Title = title;
            // Both URLs are unescaped before comparing, so "a%20b" and "a b" count as the same
            // page and do not restart the activity.
            if ((view as CustomWebView).HasObjectLoaded && !System.Uri.UnescapeDataString(view.Url).Equals(System.Uri.UnescapeDataString(UrlToBeLoaded)) && view.Url.Contains(serverNameToBeUsed) && BootStrapper.HasLoggedIn)
            {
                StartNewUrlActivity(view.Url);
            }

            base.OnReceivedTitle(view, title);
        }

        private void StartNewUrlActivity(string url)
        {
            // Only a GraphicNewUrlLoadActivity context has a UrlList, so any other context does
            // nothing. For example, [A] becomes [A, B] and the new instance shows B.
            if (BootStrapper.HasLoggedIn && myContext is GraphicNewUrlLoadActivity)
            {
                (myContext as GraphicNewUrlLoadActivity).UrlList.Add(url);
                Intent intent = new Intent(myContext as GraphicNewUrlLoadActivity, typeof(GraphicNewUrlLoadActivity));
                intent.PutStringArrayListExtra(ArgumentConstants.SELECTED_ITEM, (myContext as GraphicNewUrlLoadActivity).UrlList);
                (myContext as GraphicNewUrlLoadActivity).StartActivity(intent);
                (myContext as GraphicNewUrlLoadActivity).Finish();
            }
        }

        public override void OnProgressChanged(WebView view, int newProgress)
        {
          
            // Title comes from OnReceivedTitle. If progress reaches 100 before the station title
            // arrives, the flag stays false for that call.
            if (Title != null && Title.Equals("Building Operation WebStation") && newProgress == 100)
            {
                (view as CustomWebView).HasObjectLoaded = true;
            }
            base.OnProgressChanged(view, newProgress);
        }
    }
}
