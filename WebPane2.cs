/*
 * Dockable pane that shows HTML strings or URLs in a WebView2 control, with history and printing
 * passed through to it. The constructor starts WebView2 setup asynchronously, using a user data
 * folder named KWICFinder4 under the local application data folder. Navigate records the URL and
 * sets Source at once. WebPane_VisibleChanged sets Source again when the pane is shown and the
 * recorded URL has not been applied.
 */
namespace KWICFinder4
{
  using System;
  using Microsoft.Web.WebView2.Core;
  using WeifenLuo.WinFormsUI.Docking;

  public class WebPane2 : DockContent
  {
    private string g_urlString = null;
    private string g_navigatedUrl = null;

    private System.ComponentModel.IContainer components;
    private Microsoft.Web.WebView2.WinForms.WebView2 webView21;

    public WebPane2()
    {
      this.InitializeComponent();

      this.CloseButton = false;
      this.CloseButtonVisible = false;

      this.VisibleChanged += new System.EventHandler(this.WebPane_VisibleChanged);

      InitializeWebView2();
    }

    /// <summary>
    /// Async void, so the constructor returns before setup ends and any setup exception is not
    /// passed back to the caller. CoreWebView2 stays null until EnsureCoreWebView2Async completes.
    /// </summary>
    private async void InitializeWebView2()
    {
      // Define the directory path for storing user data (cache)
      string appDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KWICFinder4");
      // Initialize WebView2
      // Create a CoreWebView2Environment with a custom user data folder
      var environment = await CoreWebView2Environment.CreateAsync(null, appDataPath);
      await webView21.EnsureCoreWebView2Async(environment);
    }

    public Microsoft.Web.WebView2.WinForms.WebView2 GetWebBrowser()
    {
      return webView21;
    }
    /// <summary>
    /// A null or empty string is replaced with a minimal HTML document, so a page is always loaded.
    /// </summary>
    public void Write(string html)
    {
      if (html == null || html.Length == 0)
      {
        html = "<html></html>";
      }
      webView21.NavigateToString(html);
    }
    /// <summary>
    /// An empty URL shows about:blank and leaves g_navigatedUrl null. The visibility handler skips
    /// empty URLs, so nothing is reloaded later.
    /// </summary>
    public void Navigate(string urlString)
    {
      this.g_urlString = urlString;
      this.g_navigatedUrl = null;

      if (urlString.Length == 0)
      {
        webView21.Source = new Uri("about:blank");
        return;
      }

      webView21.Source = new Uri(urlString);
      g_navigatedUrl = g_urlString;
    }
    /// <summary>
    /// Returns true only when a step back was available and requested.
    /// </summary>
    public bool GoBack()
    {
      if (webView21.CanGoBack)
      {
        webView21.GoBack();
        return true;
      }
      return false;
    }
    public bool GoForward()
    {
      if (webView21.CanGoForward)
      {
        webView21.GoForward();
        return true;
      }
      return false;
    }
    public bool CanGoBack()
    {
      return webView21.CanGoBack;
    }
    public bool CanGoForward()
    {
      return webView21.CanGoForward;
    }
    public void Copy()
    {
    }
    public void SelectAll()
    {
    }
    public void Find()
    {
    }
    /// <summary>
    /// Both print calls go through CoreWebView2 and so need setup to have finished. PrintAsync is
    /// not awaited.
    /// </summary>
    public void PrintDocument()
    {
      webView21.CoreWebView2.PrintAsync(null);
    }
    public void PrintPreviewDialog()
    {
      webView21.CoreWebView2.ShowPrintUI();
    }

    /// <summary>
    /// The check against g_navigatedUrl stops the same URL from being loaded twice.
    /// </summary>
    private void WebPane_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible && this.g_urlString != null && this.g_urlString.Length > 0 && this.g_navigatedUrl != this.g_urlString)
      {
        this.webView21.Source = new Uri(this.g_urlString);
        this.g_navigatedUrl = this.g_urlString;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
      ((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
      this.SuspendLayout();
      // 
      // webView21
      // 
      this.webView21.AllowExternalDrop = true;
      this.webView21.CreationProperties = null;
      this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
      this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
      this.webView21.Location = new System.Drawing.Point(0, 0);
      this.webView21.Name = "webView21";
      this.webView21.Size = new System.Drawing.Size(800, 450);
      this.webView21.TabIndex = 0;
      this.webView21.ZoomFactor = 1D;
      // 
      // WebPane2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(800, 450);
      this.Controls.Add(this.webView21);
      this.Name = "WebPane";
      this.Text = "WebPane";
      ((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
