using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace KWICFinder4.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowOpensWithItsPanesAndKeepsTheLayout()
        {
            string dir = App.TempDir();
            Form1 form = App.Start();
            try
            {
                Assert.True(form.Visible);
                DockPanel dock = App.Field<DockPanel>(form, "dockPanel1");
                string[] panes = dock.Contents.Select(c => c.GetType().Name).ToArray();
                foreach (string name in new[] { "ExplorerPane", "SearchPane", "ListPane", "KWICPane", "TreePane", "WebPane2", "ConsolePane" })
                    Assert.Contains(name, panes);
                Assert.Contains(panes, n => n == "TextPane" || n == "RichTextPane");
            }
            finally
            {
                form.Close();
            }
            string config = App.Field<string>(form, "m_configFile");
            Assert.True(System.IO.File.Exists(config));
        }
    }
}
