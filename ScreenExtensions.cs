using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// The DPI query of shcore (Windows 8.1 and later). Elsewhere the call throws, and callers
    /// keep a scale of 1.
    /// </summary>
    public static class ScreenExtensions
    {
        private const uint MONITOR_DEFAULTTONEAREST = 2;

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(Point pt, uint dwFlags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, DpiType dpiType, out uint dpiX, out uint dpiY);

        /// <summary>
        /// The DPI of the monitor that shows the screen's top-left corner.
        /// </summary>
        public static void GetDpi(this Screen screen, DpiType dpiType, out uint dpiX, out uint dpiY)
        {
            Point point = new Point(screen.Bounds.Left + 1, screen.Bounds.Top + 1);
            IntPtr monitor = MonitorFromPoint(point, MONITOR_DEFAULTTONEAREST);
            Marshal.ThrowExceptionForHR(GetDpiForMonitor(monitor, dpiType, out dpiX, out dpiY));
        }
    }
}
