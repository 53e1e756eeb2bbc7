// The console host: the links of a web view's page, as a user sees and taps them. Real work: the
// links of an HTML source are listed under the web view; a tap raises the web view's Navigating
// (its page may cancel it, as the learning-object pages do) and, if not cancelled, loads the link.
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace AndroidHost
{
    /// <summary>One link of the page a web view shows.</summary>
    public sealed class WebLink
    {
        private static readonly Regex Anchor = new Regex("<a\\s[^>]*href\\s*=\\s*\"([^\"]*)\"[^>]*>(.*?)</a>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Tags = new Regex("<[^>]+>");

        internal WebLink(WebView webView, string url, string text)
        {
            WebView = webView;
            Url = url;
            Text = text;
        }

        public WebView WebView { get; }

        public string Url { get; }

        public string Text { get; }

        /// <summary>The links (a href) of the web view's HTML source, in page order.</summary>
        internal static List<WebLink> Of(WebView webView)
        {
            var links = new List<WebLink>();
            if (webView.Source is HtmlWebViewSource html && !string.IsNullOrEmpty(html.Html))
            {
                foreach (Match match in Anchor.Matches(html.Html))
                {
                    string text = WebUtility.HtmlDecode(Tags.Replace(match.Groups[2].Value, string.Empty)).Trim();
                    links.Add(new WebLink(webView, WebUtility.HtmlDecode(match.Groups[1].Value), text));
                }
            }
            return links;
        }

        internal bool SameAs(WebLink other)
        {
            return other != null && ReferenceEquals(WebView, other.WebView) && Url == other.Url;
        }

        /// <summary>The tap: Navigating first; unless a handler cancelled it, the page goes to the link.</summary>
        internal void Follow()
        {
            var controller = (IWebViewController)WebView;
            var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, WebView.Source, Url);
            controller.SendNavigating(navigating);
            if (navigating.Cancel)
            {
                return;
            }
            var source = new UrlWebViewSource { Url = Url };
            WebView.Source = source;
            controller.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, source, Url, WebNavigationResult.Success));
        }
    }
}
