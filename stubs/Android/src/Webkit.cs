// A stand-in for the Android API: Android.Webkit. The WebView fetches pages over HTTP(S) with the
// CookieManager's cookies and reports them to its clients; it renders nothing and runs no script.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Net.Http;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
	public enum ClientError
	{
		Unknown = -1,
		Connect = -6,
		Io = -7,
		RedirectLoop = -9,
		FailedSslHandshake = -11
	}

	public class SslErrorHandler : Java.Lang.Object
	{
		/// <summary>
		/// Both methods do nothing here; on Android they resume or abort the load that an SSL error
		/// held up.
		/// </summary>
		public void Proceed()
		{
		}

		public void Cancel()
		{
		}
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool BuiltInZoomControls { get; set; }
		public bool DatabaseEnabled { get; set; }
		public bool DisplayZoomControls { get; set; }
		public bool DomStorageEnabled { get; set; }
		public bool JavaScriptEnabled { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		public bool UseWideViewPort { get; set; }
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			return false;
		}

		public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
		{
		}

		public virtual void OnPageFinished(WebView view, string url)
		{
		}

		public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
		{
		}

		public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
		{
		}
	}

	public class WebChromeClient : Java.Lang.Object
	{
		public virtual void OnProgressChanged(WebView view, int newProgress)
		{
		}

		public virtual void OnReceivedTitle(WebView view, string title)
		{
		}
	}

	public class CookieManager : Java.Lang.Object
	{
		internal CookieContainer Cookies { get; private set; } = new CookieContainer();

		public static CookieManager Instance { get; } = new CookieManager();

		public bool AcceptCookie { get; private set; } = true;

		/// <summary>
		/// The flag is only stored: WebView still sends and keeps cookies when it is false, unlike
		/// Android, which then refuses cookies.
		/// </summary>
		public void SetAcceptCookie(bool accept)
		{
			AcceptCookie = accept;
		}

		public void SetCookie(string url, string value)
		{
			Cookies.SetCookies(new System.Uri(url), value);
		}

		public string GetCookie(string url)
		{
			return Cookies.GetCookieHeader(new System.Uri(url));
		}

		public void RemoveAllCookie()
		{
			Cookies = new CookieContainer();
		}
	}

	public class CookieSyncManager : Java.Lang.Object
	{
		static readonly CookieSyncManager instance = new CookieSyncManager();

		public static CookieSyncManager CreateInstance(Context context)
		{
			return instance;
		}

		/// <summary>
		/// Does nothing; on Android it writes the cookies held in memory to persistent storage.
		/// </summary>
		public void Sync()
		{
		}
	}

	public class WebView : Android.Views.ViewGroup
	{
		WebViewClient client = new WebViewClient();
		WebChromeClient chromeClient = new WebChromeClient();
		int load;
		string page;

		public WebView(Context context) : base(context)
		{
		}

		public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public WebSettings Settings { get; } = new WebSettings();

		public string Url { get; private set; }

		public string Title { get; private set; }

		// The javascript: URLs loaded, in order; they are not run.
		public IList<string> Scripts { get; } = new List<string>();

		public static void SetWebContentsDebuggingEnabled(bool enabled)
		{
		}

		public void SetWebViewClient(WebViewClient client)
		{
			this.client = client ?? new WebViewClient();
		}

		public void SetWebChromeClient(WebChromeClient client)
		{
			chromeClient = client ?? new WebChromeClient();
		}

		/// <summary>
		/// No zoom happens and true is always returned, whereas Android returns whether the zoom
		/// level changed.
		/// </summary>
		public bool ZoomIn()
		{
			return true;
		}

		public bool ZoomOut()
		{
			return true;
		}

		public void StopLoading()
		{
			Interlocked.Increment(ref load);
		}

		public void Destroy()
		{
			StopLoading();
		}

		public void LoadUrl(string url)
		{
			if (url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
			{
				lock (Scripts)
					Scripts.Add(url);
				return;
			}
			// As in a browser, a URL that is the shown page's up to the fragment it carries moves within
			// that page: nothing is fetched and the page is reported finished.
			if (page != null && url.Contains("#") && url.Split('#')[0] == Url.Split('#')[0])
			{
				Url = url;
				Device.Current.Post(() => client.OnPageFinished(this, url));
				return;
			}
			int mine = Interlocked.Increment(ref load);
			Url = url;
			client.OnPageStarted(this, url, null);
			new Thread(() => Fetch(url, mine)) { IsBackground = true }.Start();
		}

		// Follows link N of the page (from 0) as a tap on it does: the client may take the address
		// over, else the web view loads it.
		internal void FollowLink(int n)
		{
			var links = Regex.Matches(page ?? "", "<a\\s[^>]*href=\"([^\"]*)\"", RegexOptions.IgnoreCase);
			if (n < 0 || n >= links.Count)
				throw new ArgumentException("the page has no link " + n);
			var href = links[n].Groups[1].Value;
			var url = new System.Uri(new System.Uri(Url), WebUtility.HtmlDecode(href)).AbsoluteUri;
			if (!client.ShouldOverrideUrlLoading(this, url))
				LoadUrl(url);
		}

		// Fetches on a worker thread, following redirects, and reports back on the UI thread.
		void Fetch(string url, int mine)
		{
			string html = null, error = null;
			try
			{
				for (int hops = 0; ; hops++)
				{
					var request = (HttpWebRequest)WebRequest.Create(url);
					request.AllowAutoRedirect = false;
					request.CookieContainer = CookieManager.Instance.Cookies;
					using (var response = Response(request))
					{
						int status = (int)response.StatusCode;
						if (status >= 300 && status < 400 && response.Headers["Location"] != null && hops < 10)
						{
							var next = new System.Uri(new System.Uri(url), response.Headers["Location"]).ToString();
							bool overridden = false;
							Device.Current.Invoke(() => overridden = client.ShouldOverrideUrlLoading(this, next));
							if (overridden)
								return;
							url = next;
							continue;
						}
						using (var reader = new StreamReader(response.GetResponseStream()))
							html = reader.ReadToEnd();
						if (status >= 400)
							error = status + " " + response.StatusDescription;
						break;
					}
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			Device.Current.Post(() =>
			{
				if (mine != load)
					return;
				Url = url;
				page = html;
				if (error != null && html == null)
				{
					// Every failure, a certificate error included, is reported as Connect; Android
					// gives a code matching the failure and sends certificate errors to
					// OnReceivedSslError.
					client.OnReceivedError(this, ClientError.Connect, error, url);
					client.OnPageFinished(this, url);
					return;
				}
				var title = Regex.Match(html ?? "", @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				Title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value.Trim()) : url;
				chromeClient.OnReceivedTitle(this, Title);
				// Only the final 100 is reported, with no earlier progress steps as Android gives.
				chromeClient.OnProgressChanged(this, 100);
				client.OnPageFinished(this, url);
			});
		}

		static HttpWebResponse Response(HttpWebRequest request)
		{
			try
			{
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e) when (e.Response != null)
			{
				return (HttpWebResponse)e.Response;
			}
		}
	}
}
