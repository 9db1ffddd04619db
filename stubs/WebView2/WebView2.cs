// Stands in for Microsoft.Web.WebView2.WinForms.WebView2 (the Edge WebView2 control), which needs
// a Windows renderer. It renders nothing: it shows as plain text the address it was sent to, or
// the HTML it was given, and keeps a back/forward history over those pages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : TextBox, ISupportInitialize
    {
        private class Page
        {
            public Uri Source;
            public string Html;
        }

        private readonly List<Page> m_history = new List<Page>();
        private int m_current = -1;

        public WebView2()
        {
            this.Multiline = true;
            this.ReadOnly = true;
            this.WordWrap = true;
            this.ScrollBars = ScrollBars.Both;
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public bool AllowExternalDrop { get; set; }

        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public Color DefaultBackgroundColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        public double ZoomFactor { get; set; }

        public Uri Source
        {
            get { return m_current < 0 ? null : m_history[m_current].Source; }
            set { Show(new Page { Source = value }); }
        }

        public bool CanGoBack
        {
            get { return m_current > 0; }
        }

        public bool CanGoForward
        {
            get { return m_current < m_history.Count - 1; }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            if (this.CoreWebView2 == null)
            {
                this.CoreWebView2 = new CoreWebView2(this);
            }
            return Task.FromResult(true);
        }

        public void NavigateToString(string htmlContent)
        {
            Show(new Page { Source = new Uri("about:blank"), Html = htmlContent });
        }

        public void GoBack()
        {
            if (CanGoBack)
            {
                m_current--;
                ShowCurrent();
            }
        }

        public void GoForward()
        {
            if (CanGoForward)
            {
                m_current++;
                ShowCurrent();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void Show(Page page)
        {
            // Going to the page already shown reloads it and adds no history entry; any other
            // page drops the pages ahead and becomes the newest.
            if (m_current >= 0 && m_history[m_current].Source == page.Source && m_history[m_current].Html == page.Html)
            {
                ShowCurrent();
                return;
            }
            m_history.RemoveRange(m_current + 1, m_history.Count - m_current - 1);
            m_history.Add(page);
            m_current = m_history.Count - 1;
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            Page page = m_history[m_current];
            this.Text = page.Html != null ? page.Html : page.Source.ToString();
        }
    }

    public class CoreWebView2CreationProperties
    {
    }
}
