// Stand-in for System.Windows.Forms.WebBrowser, built only off Windows, where the control has no
// browser engine. It renders nothing: a page's title is read from its <title> element, and what
// is written into an open document is shown as plain text, <br> giving a line break. Only the
// members that the program's screens and controllers use are here.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BriviLin
{
    public class WebBrowser : Label
    {
        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        public WebBrowser()
        {
            AutoSize = false;
            Document = new OpenDocument(this);
        }

        public WebBrowserReadyState ReadyState { get; private set; }

        public bool ScrollBarsEnabled { get; set; }

        public string DocumentTitle { get; private set; } = "";

        public OpenDocument Document { get; private set; }

        public string DocumentText
        {
            get { return Text; }
            set
            {
                Match title = Regex.Match(value ?? "", "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                DocumentTitle = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value.Trim()) : "";
                ReadyState = WebBrowserReadyState.Complete;
            }
        }

        public void Navigate(string urlString)
        {
            Text = "";
            DocumentTitle = "";
            ReadyState = WebBrowserReadyState.Complete;
            DocumentCompleted?.Invoke(this, new WebBrowserDocumentCompletedEventArgs(new Uri(urlString)));
        }

        public class OpenDocument
        {
            private readonly WebBrowser owner;

            internal OpenDocument(WebBrowser owner)
            {
                this.owner = owner;
            }

            public void OpenNew(bool replaceInHistory)
            {
                owner.Text = "";
                owner.ReadyState = WebBrowserReadyState.Interactive;
            }

            public void Write(string text)
            {
                string withBreaks = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
                owner.Text += WebUtility.HtmlDecode(Regex.Replace(withBreaks, "<[^>]*>", ""));
            }
        }
    }
}
