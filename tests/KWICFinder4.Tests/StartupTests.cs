/*
 * Starts the main window with a fresh temporary folder in the open_path setting, then checks that
 * it shows, that the path box holds that folder and that the dock panel holds every expected pane.
 * It then runs the console menu handler, closes, starts a second window and expects the console
 * docked at the bottom, so a layout chosen in one run must come back on the next start.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace KWICFinder4.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowOpensWithItsPanesAndTheNextStartRestoresTheLayout()
        {
            string dir = App.TempDir();
            App.Settings()["open_path"] = dir;
            Form1 form = App.Start();
            try
            {
                Assert.True(form.Visible);
                Assert.Equal(dir, App.Field<ToolStripComboBox>(form, "pathToolStripComboBox").Text);
                DockPanel dock = App.Field<DockPanel>(form, "dockPanel1");
                string[] panes = dock.Contents.Select(c => c.GetType().Name).ToArray();
                foreach (string name in new[] { "ExplorerPane", "SearchPane", "ListPane", "KWICPane", "TreePane", "WebPane2", "ConsolePane" })
                    Assert.Contains(name, panes);
                // Only one text pane is docked, and which one depends on the TextControl setting,
                // so either name passes.
                Assert.Contains(panes, n => n == "TextPane" || n == "RichTextPane");
                // View > Console pins the auto-hidden console at the bottom.
                App.Call(form, "consoleToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            finally
            {
                form.Close();
            }

            form = App.Start();
            try
            {
                Assert.Equal(DockState.DockBottom, App.Field<ConsolePane>(form, "m_ConsolePane").DockState);
                App.Call(form, "consoleToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
