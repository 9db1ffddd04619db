/*
 * Drives the text pane the way a user does: each test sets TextControl, starts Form1, calls its
 * menu and list handlers by reflection, pumps messages until the pane has caught up, and then
 * checks the control's text, selection, colour, state label or the bytes on disk. Pane returns
 * dynamic, so one test body drives either pane type. Close and the finally blocks reset the
 * settings, the static code page and the encoding choice, so no test leaves state for the next.
 * The last four facts call TextPane's private FindText and ReplaceText directly to pin down their
 * matching rules.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace KWICFinder4.Tests
{
    /// <summary>
    /// The text pane jobs through Form1 and the panes, in both text controls: Settings.TextControl
    /// 0 is TextPane (the Azuki editor), any other value RichTextPane.
    /// </summary>
    public class TextPaneTests
    {
        /// <summary>
        /// Code page 932 is Shift_JIS, the encoding the test files are written in and the one a new
        /// document gets.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding(932);

        /// <summary>
        /// TextControl is written before the window is built, because the pane is chosen when the
        /// form starts.
        /// </summary>
        static Form1 Start(uint textControl)
        {
            App.Settings()["TextControl"] = textControl;
            return App.Start();
        }

        // Unsaved edits are saved first: closing would otherwise ask for a name in a Save As dialog.
        // The next window gets the default TextPane again.
        static void Close(Form1 form)
        {
            dynamic pane = Pane(form);
            // A read-only or unmodified pane is left unsaved.
            if (!pane.GetReadOnly() && pane.GetModified())
            {
                pane.Save();
            }
            form.Close();
            // The u suffix keeps the boxed value a uint, the same type the theories pass in,
            // because a boxed int cannot be unboxed as uint.
            App.Settings()["TextControl"] = 0u;
        }

        static void CodePage(int codePage)
        {
            // m_CodePage is static, so a value set here outlives the window; tests that change it
            // set 0 again in finally.
            typeof(Form1).GetField("m_CodePage", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, codePage);
        }

        static dynamic Pane(Form1 form)
        {
            return App.Field<object>(form, "m_TextPane");
        }

        // The text control inside either pane: both are RichTextBoxes here.
        static RichTextBox Box(Form1 form)
        {
            object pane = Pane(form);
            // Any pane that is not a TextPane is taken to be a RichTextPane, with its box in
            // textBox1.
            return App.Field<RichTextBox>(pane, pane is TextPane ? "azukiControl1" : "textBox1");
        }

        static string Label(Form1 form)
        {
            // This button shows the edit state: the tests expect ReadOnly, Editable, and Editable*
            // while there are unsaved changes.
            return App.Field<ToolStripDropDownButton>(form, "toolStripDropDownButton3").Text;
        }

        static void Menu(Form1 form, string handler)
        {
            App.Call(form, handler, null, EventArgs.Empty);
            App.Pump();
        }

        // Opens a file as selecting it in the file list does.
        static void Open(Form1 form, string path)
        {
            App.Call(form, "listPane_SelectItem", path);
            // Loading can finish after the call returns, so this waits for the pane to report the
            // path. If that path is already open, the wait ends at once, which is why the encoding
            // test waits on the text instead.
            App.PumpUntil(() => Pane(form).GetFileName() == path);
        }

        static string Write(string name, byte[] bytes)
        {
            string path = Path.Combine(App.TempDir(), name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        static T Dialog<T>() where T : Form
        {
            // The exact-type match leaves out subclasses, and Single throws unless exactly one
            // such dialog is open, so tests close each dialog when they are done with it.
            return Application.OpenForms.OfType<T>().Single(f => f.GetType() == typeof(T));
        }

        [Theory]
        [InlineData(0u)]
        [InlineData(1u)]
        public void SelectingAHitShowsTheFileWithEveryHitColouredAndTheHitSelected(uint textControl)
        {
            string text = "りんごとみかん\r\nまたりんご\r\n最後もりんご\r\n";
            string path = Write("fruit.txt", Sjis.GetBytes(text));
            Form1 form = Start(textControl);
            try
            {
                List<KWICInfo> hits = new List<KWICInfo>();
                // Records each occurrence by its index in text: 0, 11 and 19, since the first line
                // with its CRLF is 9 characters long and the second is 7.
                for (int i = text.IndexOf("りんご"); i >= 0; i = text.IndexOf("りんご", i + 1))
                {
                    hits.Add(new KWICInfo("", "りんご", "", i, 0));
                }
                Searcher searcher = App.Field<Searcher>(form, "g_searcher");
                // The hits go straight into the searcher and the KWIC list, so no search runs.
                searcher.SetGrepInfo(new List<GrepInfo> { new GrepInfo(path, hits) });
                KWICPane kwic = App.Field<KWICPane>(form, "m_KWICPane");
                kwic.Activate();
                kwic.showListItems(searcher.GetGrepInfo());
                App.Pump();

                kwic.GetListView().Items[1].Selected = true;
                App.Call(kwic, "ShowSelectedItem");
                // A selection three characters long, the length of the word, shows the pane has
                // jumped to the hit.
                App.PumpUntil(() => Pane(form).GetSelectionLength() == 3);

                RichTextBox box = Box(form);
                Assert.Equal("りんご", box.SelectedText);
                // The two characters before the selection being また shows that the second
                // occurrence was chosen, not the first or the third. Offsets come from box.Text
                // rather than text, since the control may hold line breaks differently.
                Assert.Equal("また", box.Text.Substring(box.SelectionStart - 2, 2));
                Color highlight = App.Field<Color>(form, "m_highlightColor");
                // One character inside each hit: offset 0 in the first, the start of the second
                // just after また, and the third character of the last.
                foreach (int offset in new[] { 0, box.Text.IndexOf("また") + 2, box.Text.LastIndexOf("りんご") + 2 })
                {
                    box.Select(offset, 1);
                    Assert.Equal(highlight.ToArgb(), box.SelectionColor.ToArgb());
                }
                // み belongs to みかん, which is not a hit, so it must not carry the highlight colour.
                box.Select(box.Text.IndexOf("み"), 1);
                Assert.NotEqual(highlight.ToArgb(), box.SelectionColor.ToArgb());
            }
            finally
            {
                Close(form);
            }
        }

        [Theory]
        [InlineData(0u)]
        [InlineData(1u)]
        public void EditModeTypingAndSaveWriteTheFileInItsEncoding(uint textControl)
        {
            string path = Write("edit.txt", Sjis.GetBytes("東京\r\n大阪\r\n"));
            byte[] bom32 = Encoding.UTF32.GetPreamble();
            string path32 = Write("edit32.txt", bom32.Concat(Encoding.UTF32.GetBytes("東京\r\n")).ToArray());
            Form1 form = Start(textControl);
            try
            {
                Open(form, path);
                Assert.Equal("ReadOnly", Label(form));
                Menu(form, "editableToolStripMenuItem_Click");
                Assert.Equal("Editable", Label(form));

                RichTextBox box = Box(form);
                // Index 2 is just after 東京, so the first line becomes 東京都.
                box.Select(2, 0);
                box.SelectedText = "都";
                App.Pump();
                Assert.Equal("Editable*", Label(form));

                Menu(form, "saveToolStripMenuItem_Click");
                // The saved bytes are compared as Shift_JIS, so the file keeps the encoding it was
                // read in, and the star goes once the file is saved.
                Assert.Equal(Sjis.GetBytes("東京都\r\n大阪\r\n"), File.ReadAllBytes(path));
                Assert.Equal("Editable", Label(form));

                // Read as UTF-32, the code page that the settings can name, it is saved as UTF-32.
                CodePage(12000);
                Open(form, path32);
                Menu(form, "editableToolStripMenuItem_Click");
                // box was fetched before the second open, so this relies on the pane reusing the
                // same control for the new file.
                box.Select(2, 0);
                box.SelectedText = "都";
                Menu(form, "saveToolStripMenuItem_Click");
                // The expected bytes start with the UTF-32 preamble, so the save writes the byte
                // order mark back.
                Assert.Equal(bom32.Concat(Encoding.UTF32.GetBytes("東京都\r\n")), File.ReadAllBytes(path32));
            }
            finally
            {
                // Set back in finally, so that a failed assertion does not leave UTF-32 reading in
                // place for later tests.
                CodePage(0);
                Close(form);
            }
        }

        [Fact]
        public void NewMakesAnUnusedNoNameTextInTheCurrentFolder()
        {
            string dir = App.TempDir();
            // The property is looked up with NonPublic only, so it must be non-public; its value
            // is the base name that New gives an untitled file.
            string noName = (string)typeof(Form1).Assembly.GetType("KWICFinder4.Properties.Resources")
                .GetProperty("NoName", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Form1 form = Start(0);
            try
            {
                typeof(Form1).GetField("m_currentRoot", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dir);
                Menu(form, "newToolStripMenuItem_Click");
                Assert.Equal(Path.Combine(dir, noName + ".txt"), (string)Pane(form).GetFileName());
                Assert.False((bool)Pane(form).GetReadOnly());
                Assert.Equal(932, ((Encoding)Pane(form).GetEncoding()).CodePage);
                Assert.Equal("Editable", Label(form));

                // An empty file with the first name makes that name taken, so the next New must
                // pick another, and the numbering starts at (2).
                File.WriteAllText(Path.Combine(dir, noName + ".txt"), "");
                Menu(form, "newToolStripMenuItem_Click");
                Assert.Equal(Path.Combine(dir, noName + "(2).txt"), (string)Pane(form).GetFileName());
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ARecentFilesEntryOpensItsFile()
        {
            string path = Write("recent.txt", Encoding.UTF8.GetBytes("recent text"));
            Form1 form = Start(0);
            try
            {
                // The menu items are labelled with the full path, which First matches; First
                // throws if no item has it.
                Form1.GetMruManager().AddRecentFile(path);
                ToolStripMenuItem recent = App.Field<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");
                recent.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == path).PerformClick();
                App.PumpUntil(() => Pane(form).GetFileName() == path);
                Assert.Equal("recent text", Box(form).Text);
            }
            finally
            {
                Close(form);
            }
        }

        [Theory]
        [InlineData(0u)]
        [InlineData(1u)]
        public void FindNextAndPreviousMoveOverTheHitsAndTheFindHistoryIsKept(uint textControl)
        {
            string path = Write("find.txt", Encoding.UTF8.GetBytes("one apple, two apple\r\nthree apple\r\n"));
            Form1 form = Start(textControl);
            try
            {
                Open(form, path);
                RichTextBox box = Box(form);
                // The first apple is at 4 and the second at 15, both before any line break, so
                // these offsets hold in the box however it stores line breaks.
                int first = box.Text.IndexOf("apple");
                int second = box.Text.IndexOf("apple", first + 1);

                Menu(form, "findToolStripMenuItem_Click");
                FindTextDialog dialog = Dialog<FindTextDialog>();
                Assert.False(dialog.Controls["replaceComboBox"].Visible);
                dialog.Controls["findComboBox"].Text = "apple";
                App.Click(dialog, "nextButton");
                Assert.Equal(first, box.SelectionStart);

                Menu(form, "nextToolStripMenuItem_Click");
                Assert.Equal(second, box.SelectionStart);
                Menu(form, "previousToolStripMenuItem_Click");
                Assert.Equal(first, box.SelectionStart);
                Assert.Equal("apple", box.SelectedText);

                dialog.Close();
                // A new dialog lists apple, so the find history outlives the dialog that added it.
                using (FindTextDialog again = new FindTextDialog("", true))
                {
                    Assert.Contains("apple", ((ComboBox)again.Controls["findComboBox"]).Items.Cast<string>());
                }
            }
            finally
            {
                Close(form);
            }
        }

        [Theory]
        [InlineData(0u)]
        [InlineData(1u)]
        public void ReplaceOneThenAllInEditMode(uint textControl)
        {
            string path = Write("replace.txt", Encoding.UTF8.GetBytes("apple pie, apple tart, apple jam"));
            Form1 form = Start(textControl);
            try
            {
                Open(form, path);
                Menu(form, "editableToolStripMenuItem_Click");
                Menu(form, "replaceToolStripMenuItem_Click");
                FindReplaceDialog dialog = Dialog<FindReplaceDialog>();
                dialog.Controls["findComboBox"].Text = "apple";
                dialog.Controls["replaceComboBox"].Text = "pear";

                // Replace one changes only the first apple; replace all then changes the other two
                // and leaves the document marked modified.
                App.Click(dialog, "replaceOneButton");
                Assert.Equal("pear pie, apple tart, apple jam", Box(form).Text);
                App.Click(dialog, "replaceAllButton");
                Assert.Equal("pear pie, pear tart, pear jam", Box(form).Text);
                Assert.Equal("Editable*", Label(form));
                dialog.Close();
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void TheEncodingMenusChangeHowTheFileIsReadAndSaved()
        {
            string path = Write("enc.txt", Sjis.GetBytes("東京\r\n"));
            Form1 form = Start(0);
            try
            {
                // Chosen before opening, the EUC-JP reading turns the Shift_JIS bytes into other
                // text.
                Menu(form, "eUCJPToolStripMenuItem_Click");
                Open(form, path);
                Assert.NotEqual("東京\r\n", Box(form).Text);

                Menu(form, "shiftJISToolStripMenuItem_Click");
                // The same path is selected again, so the file-name wait in Open would end at
                // once; this waits for the decoded text instead.
                App.Call(form, "listPane_SelectItem", path);
                App.PumpUntil(() => Box(form).Text == "東京\r\n");
                Assert.Equal("東京\r\n", Box(form).Text);

                Menu(form, "editableToolStripMenuItem_Click");
                // The UTF-8 choice comes after opening but before saving, and the saved bytes show
                // that it applies to the save and writes no byte order mark.
                Menu(form, "uTF8ToolStripMenuItem2_Click");
                Box(form).Select(2, 0);
                Box(form).SelectedText = "都";
                Menu(form, "saveToolStripMenuItem_Click");
                Assert.Equal(new UTF8Encoding(false).GetBytes("東京都\r\n"), File.ReadAllBytes(path));
            }
            finally
            {
                // The Auto handler runs in finally so that the encoding chosen here does not carry
                // into later tests.
                Menu(form, "autoToolStripMenuItem_Click");
                Close(form);
            }
        }

        [Theory]
        [InlineData(0u)]
        [InlineData(1u)]
        public void PrintAndPrintPreviewInEitherOrderPageALongTextAndOnlyPrintSendsItToThePrinter(uint textControl)
        {
            string text = string.Concat(Enumerable.Range(1, 300).Select(i => "line " + i + "\r\n"));
            string path = Write("long.txt", Encoding.UTF8.GetBytes(text));
            Form1 form = Start(textControl);
            // The preview call blocks while its dialog is open. The timer's ticks still run in
            // that dialog's message loop and close every open preview after 500 ms.
            Timer close = new Timer { Interval = 500 };
            close.Tick += (s, e) => Application.OpenForms.OfType<PrintPreviewDialog>().ToList().ForEach(d => d.Close());
            try
            {
                Open(form, path);
                PrintDocument document = App.Field<PrintDocument>(Pane(form), "printDocument1");
                int pages = 0;
                // Each PrintPage call counts one page, so pages ends up holding the page count of
                // the last run.
                document.PrintPage += (s, e) => pages++;
                int jobs = PrintJobs();
                Pane(form).PrintDocument();
                int printed = pages;
                Assert.True(printed > 1);
                Assert.Equal(jobs + 1, PrintJobs());

                pages = 0;
                close.Start();
                Pane(form).PrintPreviewDialog();
                close.Stop();
                // The preview renders as many pages as the print did but adds no job.
                Assert.Equal(printed, pages);
                Assert.Equal(jobs + 1, PrintJobs());

                pages = 0;
                Pane(form).PrintDocument();
                // Printing after the preview gives the same page count and raises the job count to
                // two, so paging starts afresh each time.
                Assert.Equal(printed, pages);
                Assert.Equal(jobs + 2, PrintJobs());
            }
            finally
            {
                close.Dispose();
                Close(form);
            }
        }

        // The jobs CUPS has taken, done or not.
        static int PrintJobs()
        {
            // lpstat -W all -o lists finished and unfinished jobs one per line, and the count is
            // the number of non-empty lines. Process.Start throws if lpstat is not found.
            using (System.Diagnostics.Process lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W all -o") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string jobs = lpstat.StandardOutput.ReadToEnd();
                lpstat.WaitForExit();
                return jobs.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            }
        }

        // The find and replace rules of TextPane, on text written to it as Form1 writes it.
        static TextPane Editable(Form1 form, string text)
        {
            string path = Write("rules.txt", Encoding.UTF8.GetBytes(text));
            // The cast to TextPane below means that only tests started with TextControl 0 can use
            // this helper.
            form.WriteDocument(text, 0, false, path, Encoding.UTF8, false);
            TextPane pane = (TextPane)Pane(form);
            pane.SetReadOnly(false);
            return pane;
        }

        static string Selected(Form1 form)
        {
            RichTextBox box = Box(form);
            return box.SelectionStart + ":" + box.SelectedText;
        }

        [Fact]
        public void FindRespectsCaseAndStepsBackToTheHitJustBefore()
        {
            Form1 form = Start(0);
            try
            {
                TextPane pane = Editable(form, "Ab ab ab.");
                // With the third argument false, AB matches nothing, since the text holds only Ab
                // and ab; with it true, the first hit is Ab at 0.
                App.Call(pane, "FindText", "AB", 1, false, false, false);
                Assert.Equal(0, pane.GetSelectionLength());
                App.Call(pane, "FindText", "AB", 1, true, false, false);
                Assert.Equal("0:Ab", Selected(form));
                // Two finds forward go from 0 to 3 and then to 6.
                pane.DoFindNext();
                pane.DoFindNext();
                Assert.Equal("6:ab", Selected(form));
                pane.DoFindPrevious();
                Assert.Equal("3:ab", Selected(form));
                // From 3, one step back reaches 0, and a further step keeps Ab selected instead of
                // wrapping round to 6.
                pane.DoFindPrevious();
                pane.DoFindPrevious();
                Assert.Equal("0:Ab", Selected(form));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void RegexFindEndsLinesBeforeCrlfAndGoesForwardAfterABackwardSearch()
        {
            Form1 form = Start(0);
            try
            {
                TextPane pane = Editable(form, "banana split\r\nsplit banana\r\nx1 x2 x3.");
                // In the pane's offsets, line two starts at 14, because banana split and its CRLF
                // take 14 characters, so its banana is at 20. The banana at 0 is followed by a
                // space, so $ matches only at a line's end before CRLF.
                App.Call(pane, "FindText", "banana$", 1, false, false, true);
                Assert.StartsWith("20:banana", Selected(form));

                // Line three starts at 28, so x1, x2 and x3 sit at 28, 31 and 34. Searching
                // backward from the selected x3 finds x2, and the next find then goes forward to
                // x3 rather than on backward.
                pane.Selection(34, 2);
                App.Call(pane, "FindText", "x\\d", -1, false, false, true);
                Assert.Equal("31:x2", Selected(form));
                pane.DoFindNext();
                Assert.Equal("34:x3", Selected(form));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ReplaceAllEndsWhenTheReplacementHoldsTheWordAndKeepsToTheSelection()
        {
            Form1 form = Start(0);
            try
            {
                TextPane pane = Editable(form, "a-a-a");
                // Each a becomes aa exactly once, and the call returns even though every
                // replacement holds the word again.
                App.Call(pane, "ReplaceText", "a", false, false, "aa", true, false);
                Assert.Equal("aa-aa-aa", Box(form).Text);

                // The selection 0 to 5 covers aa-aa, so only those two become b, and the aa at 6,
                // outside it, stays.
                pane.Selection(0, 5);
                App.Call(pane, "ReplaceText", "aa", false, false, "b", true, false);
                Assert.Equal("b-b-aa", Box(form).Text);
                Assert.True(pane.GetModified());
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void RegexReplaceExpandsGroupsForOneHitOrAll()
        {
            Form1 form = Start(0);
            try
            {
                TextPane pane = Editable(form, "x1 x2 x3");
                // With the fifth argument false, only x1 is replaced, with $1 expanding to its
                // digit. With it true, the rest are replaced, and y1 no longer matches.
                App.Call(pane, "ReplaceText", "x(\\d)", false, false, "y$1", false, true);
                Assert.Equal("y1 x2 x3", Box(form).Text);
                App.Call(pane, "ReplaceText", "x(\\d)", false, false, "<$1>", true, true);
                Assert.Equal("y1 <2> <3>", Box(form).Text);
            }
            finally
            {
                Close(form);
            }
        }
    }
}
