/*
 * Checks how Form1's panes work together: the address bar, explorer tree, list, search pane,
 * console and KWIC result list. It also covers a command line sent to a running window as a
 * WM_COPYDATA message and settings kept across a restart. Each test builds a temporary folder,
 * starts the form, drives it through its fields and named handlers, waits for any search to end
 * and then reads the panes. Forms are closed in finally blocks, and state that the program keeps
 * between starts is put back there.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WilsonProgramming;
using Xunit;

namespace KWICFinder4.Tests
{
    public class PanesTests
    {
        static ExplorerTreeView Tree(Form1 form)
        {
            return App.Field<ExplorerPane>(form, "m_Explorer").treeExplorer;
        }

        static string[] ListNames(Form1 form)
        {
            return App.Field<ListPane>(form, "m_ListPane").GetListView().Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Each KWIC row becomes a full path by joining column 5 (the folder) with column 4 (the
        /// file name), one entry per hit.
        /// </summary>
        static string[] KwicFiles(Form1 form)
        {
            return App.Field<KWICPane>(form, "m_KWICPane").GetListView().Items.Cast<ListViewItem>()
                .Select(i => Path.Combine(i.SubItems[5].Text, i.SubItems[4].Text)).ToArray();
        }

        [Fact]
        public void AFolderGivenInTheAddressBarIsSelectedInTheExplorerAndFillsTheList()
        {
            string dir = App.TempDir();
            string sub = Path.Combine(dir, "docs");
            Directory.CreateDirectory(sub);
            File.WriteAllText(Path.Combine(sub, "note.txt"), "x");
            Form1 form = App.Start();
            try
            {
                App.Field<ToolStripComboBox>(form, "pathToolStripComboBox").Text = sub;
                // DoRefresh with true applies the address bar text; the tree selection, the
                // current root and the list all follow from this one call.
                App.Call(form, "DoRefresh", true);
                App.Pump();

                Assert.Equal("docs", Tree(form).SelectedNode.Text);
                Assert.Equal(sub, Form1.GetCurrentRoot());
                Assert.Equal(new[] { "note.txt" }, ListNames(form));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void OnlyTheCheckedFoldersAreSearchedAndTheConsoleLogsTheirFiles()
        {
            string dir = App.TempDir();
            foreach (string name in new[] { "a", "b", "c" })
            {
                Directory.CreateDirectory(Path.Combine(dir, name));
                File.WriteAllText(Path.Combine(dir, name, name + ".txt"), "one apple");
            }
            Form1 form = App.Start();
            try
            {
                App.SetRoot(dir);
                App.Field<SearchPane>(form, "m_SearchPane").SetSearchOptions(new SearchOptions { ExtPat = "*.txt" });
                // Only a and b are checked, so c's file must not be searched even though it
                // contains the word.
                Tree(form).CheckDirectories(new[] { Path.Combine(dir, "a"), Path.Combine(dir, "b") });
                App.Field<ToolStripComboBox>(form, "searchToolStripComboBox").Text = "apple";
                App.Call(form, "DoSearch");
                App.WaitForSearch(form);

                string a = Path.Combine(dir, "a", "a.txt"), b = Path.Combine(dir, "b", "b.txt");
                Assert.Equal(new[] { a, b }, KwicFiles(form));
                string console = App.Field<TextBox>(App.Field<ConsolePane>(form, "m_ConsolePane"), "textBox1").Text;
                // The console logs each searched file with its hit count in parentheses; the
                // absence of c.txt shows that c was never read.
                Assert.Contains(a + " (1)", console);
                Assert.Contains(b + " (1)", console);
                Assert.DoesNotContain("c.txt", console);
            }
            finally
            {
                // The checks are cleared in finally, so even a failed assertion leaves the tree
                // with nothing checked.
                Tree(form).UncheckDirectories();
                form.Close();
            }
        }

        [Fact]
        public void TheSearchPanesOptionsAndButtonRunTheNextSearch()
        {
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "lower.txt"), "an apple");
            File.WriteAllText(Path.Combine(dir, "upper.txt"), "an APPLE");
            File.WriteAllText(Path.Combine(dir, "lower.md"), "an apple");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "deep.txt"), "an apple");
            Form1 form = App.Start();
            SearchPane pane = App.Field<SearchPane>(form, "m_SearchPane");
            try
            {
                App.SetRoot(dir);
                // The options object sets "*.*"; the pane controls changed below must override it.
                pane.SetSearchOptions(new SearchOptions { ExtPat = "*.*" });
                pane.Activate();
                App.Pump();
                App.Field<ToolStripComboBox>(form, "searchToolStripComboBox").Text = "apple";
                // Each pane setting excludes one file: "*.txt" drops lower.md, case sensitivity
                // drops upper.txt and turning off subfolders drops sub/deep.txt, which leaves only
                // lower.txt.
                pane.GetFileTypeComboBox().Text = "*.txt";
                App.Field<CheckBox>(pane, "ignoreCaseCheckBox").Checked = false;
                App.Field<CheckBox>(pane, "subFoldersCheckBox").Checked = false;
                App.Field<Button>(pane, "searchButton").PerformClick();
                App.WaitForSearch(form);

                Assert.Equal(new[] { Path.Combine(dir, "lower.txt") }, KwicFiles(form));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ACommandLineHandedToTheRunningWindowSearchesWithItsOwnOptions()
        {
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a fox");
            File.WriteAllText(Path.Combine(dir, "b.html"), "<p>a fox</p>");
            Form1 form = App.Start();
            IntPtr lParam = IntPtr.Zero;
            try
            {
                // The pane is set to "*.*", so only the command line's /pat can exclude b.html.
                App.Field<SearchPane>(form, "m_SearchPane").GetFileTypeComboBox().Text = "*.*";
                // What a second start sends (Program.Main): its command line, one argument a line.
                Form1.COPYDATASTRUCT data = new Form1.COPYDATASTRUCT { lpData = string.Join("\n", "KWICFinder4.exe", dir, "/search=fox", "/pat=*.txt") };
                // cbData is the text length plus one.
                data.cbData = data.lpData.Length + 1;
                // The structure is copied to unmanaged memory so its address can travel in lParam
                // as in a real message; the finally block frees it, and FreeHGlobal on IntPtr.Zero
                // does nothing if the allocation never happened.
                lParam = Marshal.AllocHGlobal(Marshal.SizeOf(data));
                Marshal.StructureToPtr(data, lParam, false);
                // WndProc is called directly with a WM_COPYDATA message addressed to the form's
                // own handle.
                App.Call(form, "WndProc", Message.Create(form.Handle, Form1.WM_COPYDATA, IntPtr.Zero, lParam));
                App.WaitForSearch(form);

                // Only a.txt is found, because the word and the pattern come from the message, not
                // from the pane.
                Assert.Equal(new[] { Path.Combine(dir, "a.txt") }, KwicFiles(form));
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
                form.Close();
            }
        }

        [Fact]
        public void TheFileTypeHistoryAndTheOptionsSurviveARestartAndTheHistoryCanBeCleared()
        {
            const string pattern = "*.log;*.txt";
            Form1 form = App.Start();
            SearchPane pane = App.Field<SearchPane>(form, "m_SearchPane");
            // These settings are made on the first form, which saves them when it closes; the
            // second start must read them back.
            pane.GetFileTypeComboBox().Text = pattern;
            App.Field<CheckBox>(pane, "regexCheckBox").Checked = true;
            // Set through the settings dialog in the program; the pane has no control for it.
            App.Field<SearchOptions>(form, "g_searchOptions").PreTextLen = 5;
            // Running a search puts the pattern into the file-type history.
            App.Call(form, "searchToolStripButton_Click", null, EventArgs.Empty);
            form.Close();

            form = App.Start();
            pane = App.Field<SearchPane>(form, "m_SearchPane");
            try
            {
                // The most recent pattern is first in the history.
                Assert.Equal(pattern, pane.GetFileTypeComboBox().Items[0]);
                SearchOptions o = pane.GetSearchOptions();
                Assert.Equal(new object[] { pattern, true, 5 }, new object[] { o.ExtPat, o.Regex, o.PreTextLen });

                // Clearing the history leaves one item, and the current pattern is no longer the
                // cleared one.
                App.Call(form, "historyClearToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Single(pane.GetFileTypeComboBox().Items);
                Assert.NotEqual(pattern, pane.GetExtPat());
            }
            finally
            {
                // Regex and PreTextLen are reset before closing, because closing saves them and
                // they would otherwise reach every later start.
                App.Field<CheckBox>(pane, "regexCheckBox").Checked = false;
                App.Field<SearchOptions>(form, "g_searchOptions").PreTextLen = Constants.PRETEXTLEN;
                form.Close();
            }
        }

        [Fact]
        public void WithNothingCheckedTheRootIsUsedAndWhatTheTreeCannotSelectIsListedByTheForm()
        {
            string dir = App.TempDir();
            Directory.CreateDirectory(Path.Combine(dir, "a"));
            string zip = Path.Combine(dir, "arc.zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                archive.CreateEntry("in.txt");
            Form1 form = App.Start();
            try
            {
                ExplorerTreeView tree = Tree(form);
                // Checking and then unchecking leaves no checked node, and CheckedNodeList returns
                // null for that.
                tree.CheckDirectories(new[] { Path.Combine(dir, "a") });
                tree.UncheckDirectories();
                Assert.Null(tree.CheckedNodeList());
                App.SetRoot(dir);
                // With nothing checked, GetSelectedPaths falls back to the current root alone.
                Assert.Equal(new[] { dir }, (string[])App.Call(form, "GetSelectedPaths"));

                // ChangeDirectory returns false for a folder that does not exist.
                Assert.False(tree.ChangeDirectory(Path.Combine(dir, "missing")));
                // A zip is not a folder in the tree, yet its path in the address bar still lists
                // its entries.
                App.Field<ToolStripComboBox>(form, "pathToolStripComboBox").Text = zip;
                App.Call(form, "DoRefresh", true);
                App.Pump();
                Assert.Equal(new[] { "in.txt" }, ListNames(form));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
