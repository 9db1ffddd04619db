/*
 * Drives the main window's file list and result list end to end. Each test builds files in a fresh
 * temporary folder, starts Form1 and opens that folder as a double-click would. It then invokes
 * column clicks, menu handlers reached by name through App.Call, or the pane's Do... methods, and
 * checks the list, the disk or the clipboard. App.Pump runs after each step so the form's queued
 * work is done before anything is asserted. The form is always closed in a finally block, and
 * tests that use the clipboard clear it there too, so neither a window nor clipboard content
 * reaches the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace KWICFinder4.Tests
{
    public class FileListTests
    {
        /// <summary>
        /// Reads the first column of every row in display order, which is how the sort assertions
        /// see the order.
        /// </summary>
        private static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Raises the list's column-click event as a header click would, then pumps so the
        /// re-sorted rows are in place before they are read.
        /// </summary>
        private static void ClickColumn(ListView list, int column)
        {
            App.Call(list, "OnColumnClick", new ColumnClickEventArgs(column));
            App.Pump();
        }

        /// <summary>Opens a folder in the list as a double-click on it does.</summary>
        private static void Open(Form1 form, string path)
        {
            App.Call(form, "listPane_MouseDoubleClick", path);
            App.Pump();
        }

        /// <summary>
        /// Selects exactly the named rows and deselects every other one; called with no names it
        /// clears the selection.
        /// </summary>
        private static void Select(ListView list, params string[] names)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = names.Contains(item.Text);
        }

        /// <summary>
        /// Creates a zero-filled file of the given size and backdates it, so the size and date
        /// columns get known values whenever the test runs.
        /// </summary>
        private static void Write(string path, int bytes, DateTime date)
        {
            File.WriteAllBytes(path, new byte[bytes]);
            File.SetLastWriteTime(path, date);
        }

        [Fact]
        public void ListColumnsSortByNameShownSizeAndDate_ASecondClickReverses()
        {
            // Sizes and dates are chosen so each column gives a different order: by size d, a, b,
            // c (no size, 2 KB, 10 KB, 1,100 KB); by date d (2020), a (2021), c (2022), b (2023).
            string dir = App.TempDir();
            Write(Path.Combine(dir, "a.txt"), 2048, new DateTime(2021, 1, 5));
            Write(Path.Combine(dir, "b.txt"), 10240, new DateTime(2023, 3, 3));
            Write(Path.Combine(dir, "c.txt"), 1100 * 1024, new DateTime(2022, 2, 2));
            Directory.CreateDirectory(Path.Combine(dir, "d"));
            Directory.SetLastWriteTime(Path.Combine(dir, "d"), new DateTime(2020, 1, 1));
            Form1 form = App.Start();
            try
            {
                Open(form, dir);
                ListView list = App.Field<ListPane>(form, "m_ListPane").GetListView();
                Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "d" }, Names(list));

                // Sizes compare as the numbers shown ("2KB" < "10KB" < "1,100KB"); a folder has none.
                ClickColumn(list, 3);
                Assert.Equal(new[] { "d", "a.txt", "b.txt", "c.txt" }, Names(list));
                // A second click on the same column reverses it, so the folder, which has no size,
                // moves from first to last.
                ClickColumn(list, 3);
                Assert.Equal(new[] { "c.txt", "b.txt", "a.txt", "d" }, Names(list));

                // Column 2 sorts by the last-write dates set above, oldest first.
                ClickColumn(list, 2);
                Assert.Equal(new[] { "d", "a.txt", "c.txt", "b.txt" }, Names(list));

                // After other columns were sorted, a click on the name column starts ascending
                // again.
                ClickColumn(list, 0);
                Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "d" }, Names(list));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void KwicColumnsSortLineNumbersAsNumbersAndPrecedingTextFromItsEnd()
        {
            Form1 form = App.Start();
            try
            {
                KWICPane kwic = App.Field<KWICPane>(form, "m_KWICPane");
                kwic.Activate();
                // Rows go straight into the pane; the last KWICInfo argument shows as the line
                // number in column 0 and the first as the preceding text in column 1.
                kwic.showListItems(new List<GrepInfo>
                {
                    new GrepInfo(@"C:\d\x.txt", new List<KWICInfo>
                    {
                        new KWICInfo("abc", "w", "", 0, 10),
                        new KWICInfo("zzb", "w", "", 0, 9),
                        new KWICInfo("ya", "w", "", 0, 100),
                    })
                });
                App.Pump();
                ListView list = kwic.GetListView();

                // As text, "10" and "100" would sort before "9"; compared as numbers the order is
                // 9, 10, 100.
                ClickColumn(list, 0);
                Assert.Equal(new[] { "9", "10", "100" }, Names(list));

                // Preceding text compares from its last character backwards: "ya" ends in a, "zzb"
                // in b, "abc" in c, unlike a plain string sort, which gives abc, ya, zzb.
                ClickColumn(list, 1);
                Assert.Equal(new[] { "ya", "zzb", "abc" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ShortcutMenuWritesALinkThatDoubleClickFollowsToItsTarget()
        {
            string dir = App.TempDir();
            // A non-ASCII folder name checks that both the link's file name and its target keep
            // characters beyond ASCII.
            string target = Path.Combine(dir, "資料");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "inside.txt"), "x");
            Form1 form = App.Start();
            try
            {
                Open(form, dir);
                ListPane pane = App.Field<ListPane>(form, "m_ListPane");
                ListView list = pane.GetListView();
                // The menu handler acts on the focused row, so focus, not selection, is set here.
                list.FocusedItem = list.Items.Cast<ListViewItem>().Single(i => i.Text == "資料");
                App.Call(pane, "shortCutToolStripMenuItem_Click", null, EventArgs.Empty);

                // Exactly one .lnk must appear in the shown folder, named after its target.
                string link = Directory.GetFiles(dir, "*.lnk").Single();
                Assert.StartsWith("資料", Path.GetFileName(link));
                byte[] data = File.ReadAllBytes(link);
                // A Windows shell link starts with a 4-byte header size of 0x4C followed by the
                // 16-byte link class identifier; both are checked so that a plain copy of the
                // folder would fail.
                Assert.Equal(0x4C, BitConverter.ToInt32(data, 0));
                Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(data.Skip(4).Take(16).ToArray()));

                // Opening the link lists the target's contents, not the link itself, and column 4
                // of the row then shows the resolved target folder.
                Open(form, link);
                Assert.Equal(new[] { "inside.txt" }, Names(list));
                Assert.Equal(target, list.Items[0].SubItems[4].Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void CopyThenPasteCopiesFilesAndFoldersIntoTheShownFolder()
        {
            string src = App.TempDir();
            string dest = App.TempDir();
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            // A nested folder checks that folders are copied with everything below them.
            Directory.CreateDirectory(Path.Combine(src, "sub", "deep"));
            File.WriteAllText(Path.Combine(src, "sub", "deep", "in.txt"), "in");
            Form1 form = App.Start();
            try
            {
                ListPane pane = App.Field<ListPane>(form, "m_ListPane");
                Open(form, src);
                Select(pane.GetListView(), "a.txt", "sub");
                // Copy records the selection and paste writes it into whichever folder is open at
                // that moment, so the second Open must come between the two calls.
                pane.DoCopyFiles();
                Open(form, dest);
                pane.DoPasteFiles();

                Assert.Equal("a", File.ReadAllText(Path.Combine(dest, "a.txt")));
                Assert.Equal("in", File.ReadAllText(Path.Combine(dest, "sub", "deep", "in.txt")));
                // Copy leaves the sources where they were.
                Assert.True(File.Exists(Path.Combine(src, "a.txt")));
                Assert.True(File.Exists(Path.Combine(src, "sub", "deep", "in.txt")));
            }
            finally
            {
                // The clipboard is shared with the whole session, so it is cleared even after a
                // failed assertion and later tests cannot paste these files.
                Clipboard.Clear();
                form.Close();
            }
        }

        [Fact]
        public void CutThenPasteMovesFilesAndFoldersAndEmptiesTheClipboard()
        {
            string src = App.TempDir();
            string dest = App.TempDir();
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "in.txt"), "in");
            Form1 form = App.Start();
            try
            {
                ListPane pane = App.Field<ListPane>(form, "m_ListPane");
                Open(form, src);
                Select(pane.GetListView(), "a.txt", "sub");
                // Cut marks the selection to be moved; the paste into dest then removes the
                // sources.
                pane.DoCutFiles();
                Open(form, dest);
                pane.DoPasteFiles();

                Assert.Equal("a", File.ReadAllText(Path.Combine(dest, "a.txt")));
                Assert.Equal("in", File.ReadAllText(Path.Combine(dest, "sub", "in.txt")));
                Assert.False(File.Exists(Path.Combine(src, "a.txt")));
                Assert.False(Directory.Exists(Path.Combine(src, "sub")));
                // A cut is used up by its paste: afterwards the clipboard holds no file list.
                Assert.False(Clipboard.ContainsFileDropList());
            }
            finally
            {
                Clipboard.Clear();
                form.Close();
            }
        }

        [Fact]
        public void CompressToZipKeepsPathsUnderTheShownFolderItsEntriesOpenAndUncompressGivesThemBack()
        {
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "zipped fox text");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "x.txt"), "x");
            Form1 form = App.Start();
            try
            {
                ListPane pane = App.Field<ListPane>(form, "m_ListPane");
                Open(form, dir);
                Select(pane.GetListView(), "a.txt", "sub");
                // The zip is written into the shown folder under a name not fixed here, so it is
                // found as the only .zip there.
                App.Call(pane, "compressToZipToolStripMenuItem_Click", null, EventArgs.Empty);
                string zip = Directory.GetFiles(dir, "*.zip").Single();
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                    Assert.Equal(new[] { "a.txt", "sub/x.txt" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n));

                // An entry clicked in the list of the zip is shown in the text pane.
                Open(form, zip);
                Select(pane.GetListView(), "a.txt");
                App.Call(pane, "ShowSelectedItem");
                // azukiControl1 is the editor control inside the text pane; its text arrives only
                // after pumping, hence the wait that follows.
                Control text = App.Field<Control>(App.Field<TextPane>(form, "m_TextPane"), "azukiControl1");
                App.PumpUntil(() => text.Text == "zipped fox text");
                Assert.Equal("zipped fox text", text.Text);

                Open(form, dir);
                // Back in the folder itself, the zip is selected as an ordinary file.
                Select(pane.GetListView(), Path.GetFileName(zip));
                App.Call(pane, "uncompressToolStripMenuItem_Click", null, EventArgs.Empty);
                // Uncompressing creates a folder beside the zip, named after it without the
                // extension, that holds the same relative paths.
                string back = Path.Combine(dir, Path.GetFileNameWithoutExtension(zip));
                Assert.Equal("zipped fox text", File.ReadAllText(Path.Combine(back, "a.txt")));
                Assert.Equal("x", File.ReadAllText(Path.Combine(back, "sub", "x.txt")));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedFilesAndFoldersWithTheirContents()
        {
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "keep.txt"), "k");
            Directory.CreateDirectory(Path.Combine(dir, "sub", "deep"));
            File.WriteAllText(Path.Combine(dir, "sub", "deep", "in.txt"), "in");
            Form1 form = App.Start();
            try
            {
                ListPane pane = App.Field<ListPane>(form, "m_ListPane");
                Open(form, dir);
                // Only a.txt and sub are selected; keep.txt must be the single entry left, which
                // also shows that sub was removed together with sub/deep/in.txt.
                Select(pane.GetListView(), "a.txt", "sub");
                pane.DoDeleteFiles();

                Assert.Equal(new[] { Path.Combine(dir, "keep.txt") }, Directory.GetFileSystemEntries(dir));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void CopyPathPutsTheSelectedPathsOnTheClipboardAndNothingWhenNoneIsSelected()
        {
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
            Form1 form = App.Start();
            try
            {
                ListPane pane = App.Field<ListPane>(form, "m_ListPane");
                Open(form, dir);
                Select(pane.GetListView(), "a.txt", "b.txt");
                App.Call(pane, "copyPathToolStripMenuItem_Click", null, EventArgs.Empty);
                // Each selected path is written on its own line with a trailing line break, in
                // list order.
                string copied = Path.Combine(dir, "a.txt") + Environment.NewLine + Path.Combine(dir, "b.txt") + Environment.NewLine;
                Assert.Equal(copied, Clipboard.GetText());

                // With nothing selected the handler leaves the clipboard alone, so the earlier
                // text is still there.
                Select(pane.GetListView());
                App.Call(pane, "copyPathToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(copied, Clipboard.GetText());
            }
            finally
            {
                Clipboard.Clear();
                form.Close();
            }
        }

        [Fact]
        public void EditHandsTheEditorTheLineOfTheHitAndItsPathAsOneArgument()
        {
            // A folder name with a space checks that the file path reaches the editor as one
            // argument rather than being split.
            string dir = Path.Combine(App.TempDir(), "with space");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "hit.txt");
            File.WriteAllText(file, "hit");
            string args = Path.Combine(dir, "args.txt");
            string editor = Path.Combine(dir, "editor.sh");
            // The editor is a shell script that writes each argument it gets on its own line to a
            // .new file and then renames that file, so args.txt appears only when complete and the
            // wait below never reads a partial file.
            File.WriteAllText(editor, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"" + args + ".new\"\nmv \"" + args + ".new\" \"" + args + "\"\n");
            // chmod marks the script executable; together with the #! line this means the test
            // needs a Unix-like system with /bin/sh.
            System.Diagnostics.Process.Start("chmod", "+x \"" + editor + "\"").WaitForExit();
            Form1 form = App.Start();
            try
            {
                // The editor path and options are private fields of Form1 and are set directly.
                typeof(Form1).GetField("m_editorPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, editor);
                // The options place the line and the path; without %f the path comes last.
                foreach (string options in new[] { "+%d %f", "" })
                {
                    typeof(Form1).GetField("m_editorOpt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, options);
                    // The previous output is deleted so the wait below can tell this run's result
                    // from the last one.
                    File.Delete(args);
                    App.Call(form, "KWICPane_EditFile", file, 3);
                    App.PumpUntil(() => File.Exists(args));
                    // Worked: with "+%d %f" the script receives "+3" and then the path; with "" it
                    // receives only the path.
                    Assert.Equal((options.Length > 0 ? "+3\n" : "") + file + "\n", File.ReadAllText(args));
                }
            }
            finally
            {
                form.Close();
            }
        }
    }
}
