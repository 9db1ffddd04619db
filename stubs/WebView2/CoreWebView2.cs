// Stands in for Microsoft.Web.WebView2.Core.CoreWebView2 (the Edge WebView2 browser core): it
// prints what the stand-in control shows, as plain text.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        private readonly Control m_view;

        internal CoreWebView2(Control view)
        {
            m_view = view;
        }

        /// <summary>
        /// printSettings is ignored here, unlike WebView2, which applies it; this stub sends the
        /// control's Text as plain pages to the default printer, with no dialog.
        /// </summary>
        public Task PrintAsync(CoreWebView2PrintSettings printSettings)
        {
            PrintDocument document = CreatePrintDocument();
            document.PrintController = new StandardPrintController();
            return Task.Run(() => document.Print());
        }

        public void ShowPrintUI()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = CreatePrintDocument();
                dialog.ShowDialog(m_view.FindForm());
            }
        }

        private PrintDocument CreatePrintDocument()
        {
            string text = m_view.Text;
            Font font = m_view.Font;
            string rest = text;
            PrintDocument document = new PrintDocument();
            document.BeginPrint += (sender, e) => rest = text;
            document.PrintPage += (sender, e) =>
            {
                int chars;
                int lines;
                e.Graphics.MeasureString(rest, font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
                e.Graphics.DrawString(rest.Substring(0, chars), font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                rest = rest.Substring(chars);
                e.HasMorePages = rest.Length > 0;
            };
            return document;
        }
    }

    public class CoreWebView2PrintSettings
    {
    }
}
