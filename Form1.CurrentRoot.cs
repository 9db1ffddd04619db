/*
 * Adds one static string field to the partial Form1 class.
 */
using IFilterTextReader;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static, so all Form1 instances share one value; it starts empty rather than null.
        /// </summary>
        static string m_currentRoot = "";
    }
}
