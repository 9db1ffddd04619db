/*
 * Starts the application; when multiple instances are off, it instead hands the command line to an
 * instance that is already running and exits.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace KWICFinder4
{
    static class Program
    {
        /// <summary>
        /// SendMessage is synchronous: it returns once the target window has handled the message.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref Form1.COPYDATASTRUCT lParam);

        /// <summary>
        /// The start. With MultiInstance off and another instance running, the command line goes to
        /// that window as WM_COPYDATA (Form1.WndProc searches with it) and this one ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!Properties.Settings.Default.MultiInstance)
            {
                Process current = Process.GetCurrentProcess();
                foreach (Process p in Process.GetProcessesByName(current.ProcessName))
                {
                    // Processes without a main window are skipped, so an instance still starting
                    // up is not used as the target.
                    if (p.Id != current.Id && p.MainWindowHandle != IntPtr.Zero)
                    {
                        // The arguments, program path first, are joined with newlines; cbData is
                        // their byte count in Encoding.Default plus one.
                        string line = string.Join("\n", Environment.GetCommandLineArgs());
                        Form1.COPYDATASTRUCT data = new Form1.COPYDATASTRUCT();
                        data.lpData = line;
                        data.cbData = System.Text.Encoding.Default.GetByteCount(line) + 1;
                        SendMessage(p.MainWindowHandle, Form1.WM_COPYDATA, IntPtr.Zero, ref data);
                        // Only the first matching instance receives the line, and this process
                        // then exits without showing a window.
                        return;
                    }
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
