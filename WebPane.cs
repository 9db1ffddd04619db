/*
 * Dockable pane that wraps a WebBrowser control to show HTML strings or URLs, with history, print
 * and print-preview calls passed through to it. Navigate remembers the URL and loads it at once
 * only when the pane is visible or the URL is empty. Otherwise WebPane_VisibleChanged loads it
 * once the pane is shown, and g_navigatedUrl prevents a second load of the same URL.
 */
namespace KWICFinder4
{
  using System;
  using WeifenLuo.WinFormsUI.Docking;

  public class WebPane : DockContent
  {
    private string g_urlString = null;
    private string g_navigatedUrl = null;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.WebBrowser webBrowser1;

    public WebPane()
    {
      this.InitializeComponent();

      this.CloseButton = false;
      this.CloseButtonVisible = false;

      // Dropped files do not navigate the control, and script error dialogs are suppressed.
      this.webBrowser1.AllowWebBrowserDrop = false;
      this.webBrowser1.ScriptErrorsSuppressed = true;

    }

    public System.Windows.Forms.WebBrowser GetWebBrowser()
    {
      return webBrowser1;
    }
    /// <summary>
    /// Navigating to an empty URL first gives the control a Document. If none is available yet, the
    /// HTML is not shown.
    /// </summary>
    public void Write(string html)
    {
      this.webBrowser1.Navigate(""); //reset browser
      System.Windows.Forms.HtmlDocument d = this.webBrowser1.Document;
      if (d != null)
      {
        d.Write(string.Empty);
        this.webBrowser1.DocumentText = html;
      }
    }
    /// <summary>
    /// Clears g_navigatedUrl so that a hidden pane loads the new URL when it is next shown.
    /// </summary>
    public void Navigate(string urlString)
    {
      this.g_urlString = urlString;
      this.g_navigatedUrl = null;

      if (this.Visible || urlString == "")
      {
        this.webBrowser1.Navigate(urlString);
        this.g_navigatedUrl = this.g_urlString;
      }
    }
    public bool GoBack()
    {
      // Short-circuits, so GoBack is called only when history allows it.
      return this.webBrowser1.CanGoBack && this.webBrowser1.GoBack();
    }
    public bool GoForward()
    {
      return this.webBrowser1.CanGoForward && this.webBrowser1.GoForward();
    }
    public bool CanGoBack()
    {
      return this.webBrowser1.CanGoBack;
    }
    public bool CanGoForward()
    {
      return this.webBrowser1.CanGoForward;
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
    public void PrintDocument()
    {
      this.webBrowser1.ShowPrintDialog();
    }
    public void PrintPreviewDialog()
    {
      this.webBrowser1.ShowPrintPreviewDialog();
    }

    private void WebPane_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible && this.g_urlString != null && this.g_urlString.Length > 0 && this.g_navigatedUrl != this.g_urlString)
      {
        this.webBrowser1.Navigate(this.g_urlString);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebPane));
      this.webBrowser1 = new System.Windows.Forms.WebBrowser();
      this.SuspendLayout();
      // 
      // webBrowser1
      // 
      resources.ApplyResources(this.webBrowser1, "webBrowser1");
      this.webBrowser1.Name = "webBrowser1";
      // 
      // WebPane
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.webBrowser1);
      this.Name = "WebPane";
      this.VisibleChanged += new System.EventHandler(this.WebPane_VisibleChanged);
      this.ResumeLayout(false);
    }
  }
}
