/*
 * Drives Form1's settings, environment, grep-and-replace, about and recent-files features end to
 * end through their real modal dialogs. Each test starts a Form1 with App.Start, reaches the
 * form's fields and methods by name through App helpers, and queues the dialogs it expects in a
 * Modal before making the call that opens them. The call returns only after the queued steps have
 * closed those dialogs, so Done and the collected messages are checked right after it. Files go
 * into temp folders, and settings a test changes are saved first and put back in finally blocks.
 * Several tests start a second Form1 to check that a change survived a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace KWICFinder4.Tests
{
    public class DialogsTests
    {
        /// <summary>
        /// Works the modal windows a call opens: each step waits until a window of its type is the
        /// newest one open, then runs on the UI thread. Past the deadline every window it finds is
        /// closed, so a missed step fails the test instead of hanging it.
        /// </summary>
        sealed class Modal : IDisposable
        {
            /// <summary>
            /// Steps run strictly in order. Each is keyed by the short type name of the window it
            /// waits for, so a step is never skipped, and a window with a different name leaves the
            /// queue waiting.
            /// </summary>
            readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
            /// <summary>
            /// A Windows Forms timer, so Tick runs on the UI thread every 100 ms and keeps firing
            /// while a dialog's own message loop runs.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Fixed when the Modal is built: 30 seconds for all its steps together, not per step.
            /// </summary>
            readonly DateTime deadline = DateTime.Now.AddSeconds(30);
            /// <summary>
            /// Texts of the message boxes met by Answer steps, in the order they were shown.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            /// <summary>
            /// The timer starts at construction, so the Modal must be created before the call that
            /// opens the first window.
            /// </summary>
            public Modal()
            {
                timer.Tick += Tick;
                timer.Start();
            }

            public Modal On<T>(Action<T> step) where T : Form
            {
                // The step is matched by typeof(T).Name only, and the window is cast back to T
                // when the step runs.
                steps.Enqueue(new KeyValuePair<string, Action<Form>>(typeof(T).Name, f => step((T)f)));
                return this;
            }

            // A message box: its text is kept and the button with this text is clicked.
            public Modal Answer(string button)
            {
                // MessageBoxForm and its non-public msgbox_text field are reached by name through
                // reflection; First throws if no button has exactly this text.
                steps.Enqueue(new KeyValuePair<string, Action<Form>>("MessageBoxForm", f =>
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                }));
                return this;
            }

            // A file dialog: the path is typed in as the file name and Open or Save is clicked.
            public Modal Choose(string path)
            {
                // The visible DialogForm window is not the dialog itself. Its non-public owner
                // field holds the file dialog object, and App.Field reaches that object's file
                // name box and Open/Save button.
                steps.Enqueue(new KeyValuePair<string, Action<Form>>("DialogForm", f =>
                {
                    object dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    App.Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                    App.Field<Button>(dialog, "openSaveButton").PerformClick();
                }));
                return this;
            }

            /// <summary>
            /// True once every step has been taken from the queue. A step is taken when its window
            /// is found, just before it runs on that window's thread.
            /// </summary>
            public bool Done { get { return steps.Count == 0; } }

            void Tick(object sender, EventArgs e)
            {
                // The last visible modal form in Application.OpenForms is taken as the top dialog.
                // With none open the tick does nothing, so the deadline is only acted on while a
                // modal window is showing.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null)
                    return;
                // Past the deadline one window is closed per tick, so nested dialogs close from
                // the top down.
                if (DateTime.Now > deadline)
                {
                    top.Close();
                    return;
                }
                // A window of another type, or one shown after the queue is empty, is left alone
                // until the deadline.
                if (steps.Count > 0 && top.GetType().Name == steps.Peek().Key)
                {
                    Action<Form> step = steps.Dequeue().Value;
                    // BeginInvoke runs the step after Tick has returned. A step that opens another
                    // modal window, such as clicking OK that brings up a message box, then does
                    // not do so inside the timer handler.
                    top.BeginInvoke((Action)(() => step(top)));
                }
            }

            public void Dispose()
            {
                // Stops polling, so no step runs on windows opened after the using block; steps
                // still queued are dropped.
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Reads one setting by name from the object App.Settings returns. Tests copy values here
        /// before changing them and write them back with the setter below.
        /// </summary>
        static object Setting(string name)
        {
            return App.Settings()[name];
        }

        static void Setting(string name, object value)
        {
            App.Settings()[name] = value;
        }

        /// <summary>
        /// Writes value into column 1 of the settingsGrid row whose column 0 holds key. Single
        /// throws if no row, or more than one row, has that key, which fails the test at once.
        /// </summary>
        static void Set(SettingsDialog dialog, string key, string value)
        {
            DataGridView grid = App.Field<DataGridView>(dialog, "settingsGrid");
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == key).Cells[1].Value = value;
        }

        [Fact]
        public void SettingsChangeFontsColoursContextAndFiltersAtOnceAndAfterARestart()
        {
            // The ten digits before hello give PreTextLen 4 something to cut: the hit's left
            // context should be the last four of them, 6789.
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "0123456789hello world");
            // This file holds hello world reversed, so the search can only find hello in it after
            // the .wri filter runs it through rev. Its hit therefore shows that the hand-typed
            // filter row took effect.
            File.WriteAllText(Path.Combine(dir, "b.wri"), "dlrow olleh");
            // The three settings the dialog changes are kept so the last finally block can put
            // them back.
            object listFontSize = Setting("ListFontSize"), fgColor = Setting("fgColor"), preTextLen = Setting("preTextLen");
            Form1 form = App.Start();
            try
            {
                // One SettingsDialog step makes every change and presses OK. The keys typed into
                // the grid (FgColor, PreTextLen) differ in case from the setting names used to
                // read and restore them.
                using (Modal modal = new Modal().On<SettingsDialog>(d =>
                {
                    Set(d, "ListFontSize", "14");
                    Set(d, "FgColor", "255 0 0");
                    Set(d, "PreTextLen", "4");
                    DataGridView filters = App.Field<DataGridView>(d, "filterGrid");
                    // Added in code with all three cells. The third value, false, comes back in
                    // g_filter as conv.exe and False joined by a tab.
                    filters.Rows.Add(".xyz", "conv.exe", false);
                    // A row typed in by hand, with only the extension and the program.
                    int row = filters.NewRowIndex;
                    // Each text goes into its own cell of the new row through BeginEdit, the
                    // editing control and EndEdit, as a user would type it: .wri in column 0, rev
                    // in column 1. The third cell is left untouched, and g_filter is expected to
                    // store it as True.
                    foreach (string text in new[] { ".wri", "rev" })
                    {
                        filters.CurrentCell = filters.Rows[row].Cells[text == "rev" ? 1 : 0];
                        filters.BeginEdit(false);
                        filters.EditingControl.Text = text;
                        filters.EndEdit();
                    }
                    App.Click(d, "okButton");
                }))
                {
                    // The toolbar handler opens the dialog modally, so this returns only after the
                    // queued step has pressed OK.
                    App.Call(form, "settingsToolStripButton_Click", null, EventArgs.Empty);
                    Assert.True(modal.Done);
                }
                // Both list views pick up the new font size right away, before any restart.
                Assert.Equal(14f, App.Field<ListPane>(form, "m_ListPane").GetListView().Font.Size);
                Assert.Equal(14f, App.Field<KWICPane>(form, "m_KWICPane").GetListView().Font.Size);
                Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0), App.Field<System.Drawing.Color>(form, "m_fgColor"));
                Assert.Equal("conv.exe\tFalse", App.Field<Dictionary<string, string>>(form, "g_filter")[".xyz"]);
                Assert.Equal("rev\tTrue", App.Field<Dictionary<string, string>>(form, "g_filter")[".wri"]);

                // m_currentRoot is a static field set through reflection; it points the next
                // search at the temp folder.
                typeof(Form1).GetField("m_currentRoot", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dir);
                App.Field<SearchPane>(form, "m_SearchPane").GetFileTypeComboBox().Text = "*.txt;*.wri";
                App.Field<ToolStripComboBox>(form, "searchToolStripComboBox").Text = "hello";
                // DoSearch uses the root, the file type box and the search box set just above.
                App.Call(form, "DoSearch");
                ListView kwic = App.Field<KWICPane>(form, "m_KWICPane").GetListView();
                App.WaitForSearch(form);
                Assert.Equal("6789", kwic.Items[0].SubItems[1].Text);
                // SubItems[4] holds the file name: one hit per file, a.txt before b.wri.
                Assert.Equal(new[] { "a.txt", "b.wri" }, kwic.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
            }
            finally
            {
                form.Close();
            }

            // A restart reads the saved settings and filters back from disk.
            App.Settings().Reload();
            form = App.Start();
            try
            {
                Assert.Equal(14f, App.Field<float>(form, "m_listFontSize"));
                // Color equality also compares whether a colour is named or known, so after the
                // round trip only the ARGB values are compared.
                Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0).ToArgb(), App.Field<System.Drawing.Color>(form, "m_fgColor").ToArgb());
                Assert.Equal(4, App.Field<SearchOptions>(form, "g_searchOptions").PreTextLen);
                Assert.Equal("conv.exe\tFalse", App.Field<Dictionary<string, string>>(form, "g_filter")[".xyz"]);
                Assert.Equal("rev\tTrue", App.Field<Dictionary<string, string>>(form, "g_filter")[".wri"]);
                // The two test filters are taken out of this form's filter table before it closes.
                App.Field<Dictionary<string, string>>(form, "g_filter").Remove(".xyz");
                App.Field<Dictionary<string, string>>(form, "g_filter").Remove(".wri");
            }
            finally
            {
                form.Close();
                // The saved originals are written back and saved, so later starts read the values
                // from before the test.
                Setting("ListFontSize", listFontSize);
                Setting("fgColor", fgColor);
                Setting("preTextLen", preTextLen);
                App.Settings().Save();
            }
        }

        [Fact]
        public void SettingsRefuseEveryValueDoSettingsCannotParseAndSayWhich()
        {
            // Letters in a number, a negative unsigned, a zero font size, a colour part out of
            // range or missing, and a boolean that is not True/False.
            string[][] wrong =
            {
                new[] { "MaxHit", "12a" }, new[] { "MaxText", "-1" }, new[] { "FontSize", "0" },
                new[] { "BgColor", "0 0 256" }, new[] { "HighlightColor", "10 20" }, new[] { "WordWrap", "yes" },
            };
            // One form serves every wrong value, and each pass must leave the dialog cancelled
            // before the next one starts.
            Form1 form = App.Start();
            try
            {
                foreach (string[] kv in wrong)
                {
                    // A refused value keeps the dialog open. After the message box is answered,
                    // the same SettingsDialog comes back and is cancelled, so nothing is applied.
                    using (Modal modal = new Modal()
                        .On<SettingsDialog>(d => { Set(d, kv[0], kv[1]); App.Click(d, "okButton"); })
                        .Answer("OK")
                        .On<SettingsDialog>(d => App.Click(d, "cancelButton")))
                    {
                        App.Call(form, "DoSettings");
                        Assert.True(modal.Done, kv[0]);
                        // Exactly one message per wrong value, and it names its key first, e.g.
                        // MaxHit: for 12a.
                        Assert.StartsWith(kv[0] + ":", modal.Messages.Single());
                    }
                }
                // m_MaxText still equals the stored MaxText setting, so the refused -1 never
                // reached the form.
                Assert.Equal(Setting("MaxText"), App.Field<uint>(form, "m_MaxText"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SaveEnvironmentKeepsTheOptionsOnScreenAndRestoreBringsThemBackForTheNextSearch()
        {
            // The two files differ only in case, so whether both are found shows how IgnoreCase
            // was restored.
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "lower.txt"), "an apple");
            File.WriteAllText(Path.Combine(dir, "upper.txt"), "an APPLE");
            // The environment file goes into a second temp folder, away from the folder that is
            // searched.
            string env = Path.Combine(App.TempDir(), "search.env");
            Form1 form = App.Start();
            SearchPane pane = App.Field<SearchPane>(form, "m_SearchPane");
            CheckBox ignoreCase = App.Field<CheckBox>(pane, "ignoreCaseCheckBox");
            try
            {
                App.SetRoot(dir);
                pane.GetFileTypeComboBox().Text = "*.txt";
                // Unchecked before saving, so the saved file must carry false.
                ignoreCase.Checked = false;
                // SaveEnvironment opens a file dialog; Choose types the path and presses Save.
                using (Modal modal = new Modal().Choose(env))
                {
                    App.Call(form, "SaveEnvironment");
                    Assert.True(modal.Done);
                }
                Assert.Contains("<IgnoreCase>false</IgnoreCase>", File.ReadAllText(env));

                // Checked again so that only RestoreEnvironment can bring the box back to
                // unchecked.
                ignoreCase.Checked = true;
                using (Modal modal = new Modal().Choose(env))
                {
                    App.Call(form, "RestoreEnvironment");
                    Assert.True(modal.Done);
                }
                Assert.False(ignoreCase.Checked);
                App.Field<ToolStripComboBox>(form, "searchToolStripComboBox").Text = "apple";
                App.Call(form, "DoSearch");
                App.WaitForSearch(form);
                // With case respected, apple matches only lower.txt. This shows the restored
                // option reached the search and not just the check box.
                Assert.Equal(new[] { "lower.txt" }, App.Field<KWICPane>(form, "m_KWICPane").GetListView().Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
            }
            finally
            {
                // The box is left checked again whatever happened above.
                ignoreCase.Checked = true;
                form.Close();
            }
        }

        [Fact]
        public void GrepAndReplaceChangesOnlyMatchingFilesKeepsBackupsWritesTheChosenEncodingAndListsLines()
        {
            string dir = App.TempDir();
            // Two lowercase foo and one Foo: with IgnoreCase off only the lowercase ones are
            // replaced.
            File.WriteAllText(Path.Combine(dir, "a.txt"), "one foo\ntwo\nthree Foo foo\n");
            File.WriteAllText(Path.Combine(dir, "a.cs"), "foo\n");
            // .log is not in the extension list, and with subFolderCheckBox off the sub folder is
            // not searched, so these two files stay as they are.
            File.WriteAllText(Path.Combine(dir, "b.log"), "foo\n");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "c.txt"), "foo\n");
            Form1 form = App.Start();
            try
            {
                typeof(Form1).GetField("m_currentRoot", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dir);
                // First pass: the dialog is expected to open with the current root as its path. An
                // empty find text is refused with a message, and the dialog reopens for the real
                // values.
                using (Modal modal = new Modal()
                    .On<GrepAndReplaceDialog>(d =>
                    {
                        Assert.Equal(dir, App.Field<TextBox>(d, "pathTextBox").Text);
                        App.Field<TextBox>(d, "findTextBox").Text = "";
                        App.Click(d, "okButton");
                    })
                    .Answer("OK")
                    .On<GrepAndReplaceDialog>(d =>
                    {
                        App.Field<TextBox>(d, "extTextBox").Text = "*.txt;*.cs";
                        App.Field<TextBox>(d, "findTextBox").Text = "foo";
                        App.Field<TextBox>(d, "replaceTextBox").Text = "bar";
                        App.Field<CheckBox>(d, "ignoreCaseCheckBox").Checked = false;
                        App.Field<CheckBox>(d, "subFolderCheckBox").Checked = false;
                        App.Field<CheckBox>(d, "backupCheckBox").Checked = true;
                        // UTF-16 output, checked below as an FF FE byte order mark followed by
                        // little-endian text.
                        App.Field<ComboBox>(d, "outEncodingComboBox").SelectedItem = "UTF-16";
                        App.Click(d, "okButton");
                    }))
                {
                    App.Call(form, "DoGrepAndReplace");
                    Assert.True(modal.Done);
                    // The only message is the one about the empty find text.
                    Assert.Single(modal.Messages);
                }
                // The replace runs on a BackgroundWorker. The test pumps messages until the worker
                // is no longer busy, then once more before reading the files and the console.
                App.PumpUntil(() => !App.Field<System.ComponentModel.BackgroundWorker>(form, "g_ReplaceBackgroundWorker").IsBusy);
                App.Pump();

                byte[] bytes = File.ReadAllBytes(Path.Combine(dir, "a.txt"));
                Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
                Assert.Equal("one bar\ntwo\nthree Foo bar\n", Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2));
                // Backups get .BAK appended to the full name and hold the text as it was.
                Assert.Equal("one foo\ntwo\nthree Foo foo\n", File.ReadAllText(Path.Combine(dir, "a.txt.BAK")));
                Assert.Equal("foo\n", File.ReadAllText(Path.Combine(dir, "a.cs.BAK")));
                Assert.Equal("foo\n", File.ReadAllText(Path.Combine(dir, "b.log")));
                Assert.Equal("foo\n", File.ReadAllText(Path.Combine(dir, "sub", "c.txt")));
                // No backup for b.log, which was never touched.
                Assert.False(File.Exists(Path.Combine(dir, "b.log.BAK")));

                TextBox console = App.Field<TextBox>(App.Field<ConsolePane>(form, "m_ConsolePane"), "textBox1");
                // The console lists the changed files; c.txt, in the skipped sub folder, is
                // absent.
                Assert.Contains("a.txt", console.Text);
                Assert.DoesNotContain("c.txt", console.Text);

                // A file held open by another program is reported, and the rest are still replaced.
                using (new FileStream(Path.Combine(dir, "a.cs"), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The worker is started with a ReplaceInfo directly, without the dialog. As
                    // the checks below show, this run goes into sub and replaces foo with baz
                    // there.
                    App.Field<System.ComponentModel.BackgroundWorker>(form, "g_ReplaceBackgroundWorker")
                        .RunWorkerAsync(new ReplaceInfo(dir, "*.cs;*.txt", "bar|foo", "baz", true, false, true, false, 0, 0));
                    App.PumpUntil(() => !App.Field<System.ComponentModel.BackgroundWorker>(form, "g_ReplaceBackgroundWorker").IsBusy);
                    App.Pump();
                }
                Assert.Equal("baz\n", File.ReadAllText(Path.Combine(dir, "sub", "c.txt")));
                // The file that could not be written is reported in the console as its full path
                // followed by a colon.
                Assert.Contains(Path.Combine(dir, "a.cs") + " : ", console.Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AboutShowsTheTrialStateAndRefusesAMadeUpKey()
        {
            // install is saved for the finally block; licensed is simply cleared there.
            object install = Setting("install");
            Form1 form = App.Start();
            try
            {
                Setting("licensed", "");
                // Installed exactly 30 days ago, so the About label should report 0 of 30 days
                // left, still inside the trial.
                Setting("install", DateTime.Today.AddDays(-30));
                string state = null;
                // The menu handler and ShowAboutDialog both open the same dialog.
                using (Modal modal = new Modal().On<AboutDialog>(d => { state = App.Field<Label>(d, "stateLabel").Text; App.Click(d, "okButton"); }))
                    App.Call(form, "aboutKWICFinderToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Contains("0 of 30 days left", state);

                // One day more ends the trial. The key typed next is refused with a message, and
                // the dialog stays open until OK.
                Setting("install", DateTime.Today.AddDays(-31));
                using (Modal modal = new Modal()
                    .On<AboutDialog>(d =>
                    {
                        state = App.Field<Label>(d, "stateLabel").Text;
                        App.Field<TextBox>(d, "nameTextBox").Text = "Someone";
                        App.Field<TextBox>(d, "keyTextBox").Text = "ABCD-1234-EFGH-5678";
                        App.Click(d, "registerButton");
                    })
                    .Answer("OK")
                    .On<AboutDialog>(d => App.Click(d, "okButton")))
                {
                    App.Call(form, "ShowAboutDialog");
                    Assert.True(modal.Done);
                    Assert.Equal(new[] { "Invalid password.  Please try again." }, modal.Messages);
                }
                // The label text was read before Register was pressed.
                Assert.Equal("Your trial period has ended.  Thanks for trying out our software!", state);
                // licensed stays cleared after the refused key.
                Assert.Equal("", Setting("licensed"));

                // With a name in licensed the label shows that name, even with the trial over.
                Setting("licensed", "Someone");
                using (Modal modal = new Modal().On<AboutDialog>(d => { state = App.Field<Label>(d, "stateLabel").Text; App.Click(d, "okButton"); }))
                    App.Call(form, "ShowAboutDialog");
                Assert.Equal("KWICFinder 4.0 licensed for Someone", state);
            }
            finally
            {
                form.Close();
                Setting("licensed", "");
                Setting("install", install);
            }
        }

        [Fact]
        public void RecentFilesListOpenedAndSavedFilesReopenThemAndSurviveARestart()
        {
            string dir = App.TempDir();
            string opened = Path.Combine(dir, "opened.txt"), saved = Path.Combine(dir, "saved.txt");
            File.WriteAllText(opened, "opened text");
            File.WriteAllText(saved, "saved text");
            Form1 form = App.Start();
            try
            {
                // The first ToolStripMenuItem entries are the recent files, newest first; OfType
                // skips drop-down items of other kinds.
                ToolStripMenuItem recent = App.Field<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");
                // File > Open adds the file it opens.
                Form1.GetMruManager().AddRecentFile(opened);

                // Saving an edited file adds it too.
                App.Call(form, "listPane_SelectItem", saved);
                // The file loads asynchronously, so the test pumps until m_curTextFile names it
                // before editing.
                App.PumpUntil(() => App.Field<string>(form, "m_curTextFile") == saved);
                // Edit mode is turned on before the text control is changed, and the save handler
                // then writes that text to disk.
                App.Call(form, "ChangeEditMode", true);
                TextPane pane = App.Field<TextPane>(form, "m_TextPane");
                ((Control)App.Field<object>(pane, "azukiControl1")).Text = "saved text, edited";
                App.Call(form, "saveToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("saved text, edited", File.ReadAllText(saved));
                // saved was added last, so it heads the menu with opened second.
                Assert.Equal(new[] { saved, opened }, recent.DropDownItems.OfType<ToolStripMenuItem>().Take(2).Select(i => i.Text));

                // Clicking the second entry opens that file, as m_curTextFile shows once loading
                // is done.
                recent.DropDownItems[1].PerformClick();
                App.PumpUntil(() => App.Field<string>(form, "m_curTextFile") == opened);
                Assert.Equal(opened, App.Field<string>(form, "m_curTextFile"));
            }
            finally
            {
                form.Close();
            }

            form = App.Start();
            try
            {
                ToolStripMenuItem recent = App.Field<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");
                // A new form shows the same two entries in the same order.
                Assert.Equal(new[] { saved, opened }, recent.DropDownItems.OfType<ToolStripMenuItem>().Take(2).Select(i => i.Text));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void RecentFilesKeepOneEntryAPathAtMostTenDropMissingFilesAndClear()
        {
            Form1 form = App.Start();
            try
            {
                ToolStripMenuItem recent = App.Field<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem");
                // Only entries under /nowhere/ are compared, so other recent files already in the
                // list don't matter.
                Func<string[]> files = () => recent.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text).Where(t => t.StartsWith("/nowhere/")).ToArray();
                MRUManager mru = Form1.GetMruManager();
                // Twelve adds against a limit of ten keep f11 down to f2. Adding f5 again moves it
                // to the front without a second entry, giving 5, 11, 10, 9, 8, 7, 6, 4, 3, 2.
                for (int i = 0; i < 12; i++)
                    mru.AddRecentFile("/nowhere/f" + i + ".txt");
                mru.AddRecentFile("/nowhere/f5.txt");
                Assert.Equal(new[] { 5, 11, 10, 9, 8, 7, 6, 4, 3, 2 }.Select(i => "/nowhere/f" + i + ".txt"), files());

                // A missing file is offered for removal when clicked.
                using (Modal modal = new Modal().Answer("Yes"))
                {
                    // Item 0 is f5, which does not exist. The Yes answer to the removal question
                    // takes it out, leaving nine.
                    recent.DropDownItems[0].PerformClick();
                    Assert.True(modal.Done);
                }
                Assert.DoesNotContain("/nowhere/f5.txt", files());
                Assert.Equal(9, files().Length);

                // The last menu item in the drop-down clears the list.
                recent.DropDownItems.OfType<ToolStripMenuItem>().Last().PerformClick();
                Assert.Empty(files());
            }
            finally
            {
                form.Close();
            }
            // A new form starts with the cleared list, so the clearing was kept.
            form = App.Start();
            try
            {
                Assert.Empty(App.Field<ToolStripMenuItem>(form, "recentFilesToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Text.StartsWith("/nowhere/")));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
