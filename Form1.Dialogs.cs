/*
 * Holds the main form's dialog-driven actions: the settings round trip, help and about windows,
 * edit-mode switching, new and open file, saving and restoring a search environment as XML, and
 * reacting to folder selection in the explorer tree. Settings travel out as a string dictionary to
 * SettingsDialog and, on OK, are parsed back into fields and pushed to the panes. Environment save
 * and restore share g_searchOptions, m_currentRoot, g_checkedPaths and m_IndexPath with the search
 * pane and explorer tree. Both paths end by handing g_searchOptions back to the search pane.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.Runtime.Caching;
using System.IO.Compression;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Web.WebView2.WinForms;
using KWICFinder4.Properties;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every key written below must also be read after OK. A key missing from getSettings
        /// throws KeyNotFoundException, and an unparsable value throws FormatException, leaving the
        /// fields assigned before it already changed.
        /// </summary>
        private void DoSettings()
        {
            Dictionary<String, String> settings = new Dictionary<string, string>();

            settings.Add("FontSize", this.m_fontSize.ToString());
            settings.Add("FontName", this.m_fontName);
            // Colors are stored as three space-separated decimal components, for example "255 0
            // 128". Alpha is dropped, and the three-argument Color.FromArgb used on read gives
            // full opacity again.
            settings.Add("FgColor", this.m_fgColor.R.ToString() + " " + this.m_fgColor.G.ToString() + " " + this.m_fgColor.B.ToString());
            settings.Add("BgColor", this.m_bgColor.R.ToString() + " " + this.m_bgColor.G.ToString() + " " + this.m_bgColor.B.ToString());
            settings.Add("HighlightColor", this.m_highlightColor.R.ToString() + " " + this.m_highlightColor.G.ToString() + " " + this.m_highlightColor.B.ToString());
            settings.Add("ListFontSize", this.m_listFontSize.ToString());
            settings.Add("ListFontName", this.m_listFontName);
            settings.Add("BoxFontSize", this.m_boxFontSize.ToString());
            settings.Add("BoxFontName", this.m_boxFontName);
            settings.Add("MultiInstance", this.m_MultiInstance.ToString());
            settings.Add("ClipboardSearch", this.m_clipboardSearch.ToString());
            settings.Add("ExpandAll", this.m_expandAll.ToString());
            settings.Add("excludeBinExt", this.g_searchOptions.excludeBinExt);
            settings.Add("iFilterExt", this.g_searchOptions.iFilterExt);
            settings.Add("EditorPath", this.m_editorPath);
            settings.Add("EditorOpt", this.m_editorOpt);
            settings.Add("IndexPath", m_IndexPath);
            settings.Add("ThesaurusPath", this.m_thesaurusPath);
            settings.Add("PreTextLen", this.g_searchOptions.PreTextLen.ToString());
            settings.Add("PostTextLen", this.g_searchOptions.PostTextLen.ToString());
            settings.Add("MaxHit", this.g_searchOptions.MaxHit.ToString());
            settings.Add("MaxMatchInFile", this.g_searchOptions.MaxMatchInFile.ToString());
            settings.Add("FTSearchArea", this.g_searchOptions.FTSearchArea.ToString());
            settings.Add("ListExtFilter", this.g_searchOptions.ListExtFilter.ToString());
            settings.Add("PDFPageNum", this.g_searchOptions.PDFPageNum.ToString());
            settings.Add("PDFFillParagraph", this.g_searchOptions.PDFFillParagraph.ToString());
            settings.Add("RemoveTag", this.g_searchOptions.HTMLRemoveTag.ToString());
            settings.Add("CacheExpirationSeconds", this.g_searchOptions.CacheExpirationSeconds.ToString());
            settings.Add("GrepLineNum", this.m_GrepLineNum.ToString());
            settings.Add("GrepFullPath", this.m_GrepFullPath.ToString());
            settings.Add("GrepExtension", this.m_GrepExtension.ToString());
            settings.Add("GrepOverlap", this.m_GrepOverlap.ToString());
            settings.Add("GrepSeparator", this.m_GrepSeparator);
            settings.Add("GrepLineByLine", this.g_searchOptions.GrepLineByLine.ToString());
            settings.Add("KWICPrevWord", this.m_KWICPrevWord.ToString());
            settings.Add("MaxText", this.m_MaxText.ToString());
            settings.Add("WordWrap", this.m_WordWrap.ToString());
            settings.Add("PDFViewInBrowser", this.m_PDFViewInBrowser.ToString());
            settings.Add("LineNumber", this.m_LineNumber.ToString());
            settings.Add("ShowsHRuler", this.m_ShowsHRuler.ToString());
            settings.Add("DrawsEol", this.m_DrawsEol.ToString());
            settings.Add("DrawsTab", this.m_DrawsTab.ToString());
            settings.Add("DrawsSpace", this.m_DrawsSpace.ToString());
            settings.Add("DrawsFullWidthSpace", this.m_DrawsFullWidthSpace.ToString());
            settings.Add("Highlighter", this.m_Highlighter.ToString());
            settings.Add("ListCheckBoxes", this.m_ListCheckBoxes.ToString());
            settings.Add("ShowWithKeyUpDown", this.m_ShowWithKeyUpDown.ToString());
            settings.Add("ShowWhenCheckedFolder", this.m_ShowWhenCheckedFolder.ToString());
            settings.Add("TextControl", this.m_TextControl.ToString());
            settings.Add("XLSCellAddr", this.g_searchOptions.XLSCellAddr.ToString());
            settings.Add("XLSSingleLine", this.g_searchOptions.XLSSingleLine.ToString());


            // The dialog edits a copy of the settings and also receives g_filter. Setting Owner
            // keeps the modal dialog above the main form.
            SettingsDialog settingsDialog = new SettingsDialog(settings, this.g_filter);
            settingsDialog.Owner = this;
            settingsDialog.ShowDialog();
            // On Cancel or close, no field changes and only Dispose runs.
            if (settingsDialog.DialogResult == DialogResult.OK)
            {
                settings = settingsDialog.getSettings();
                this.g_filter = settingsDialog.getFilter();
                this.m_fontSize = float.Parse(settings["FontSize"]);
                this.m_fontName = settings["FontName"];
                this.m_listFontSize = float.Parse(settings["ListFontSize"]);
                this.m_listFontName = settings["ListFontName"];
                this.m_boxFontSize = float.Parse(settings["BoxFontSize"]);
                this.m_boxFontName = settings["BoxFontName"];

                // Split(' ') needs at least three numbers. Each must be 0 to 255, or FromArgb
                // throws ArgumentException.
                String[] s = settings["FgColor"].Split(' ');
                this.m_fgColor = Color.FromArgb(Int32.Parse(s[0]), Int32.Parse(s[1]), Int32.Parse(s[2]));
                s = settings["BgColor"].Split(' ');
                this.m_bgColor = Color.FromArgb(Int32.Parse(s[0]), Int32.Parse(s[1]), Int32.Parse(s[2]));
                s = settings["HighlightColor"].Split(' ');
                this.m_highlightColor = Color.FromArgb(Int32.Parse(s[0]), Int32.Parse(s[1]), Int32.Parse(s[2]));
                // The text pane may not exist yet, so it is null-checked. The list, KWIC and tree
                // panes are used without a check.
                if (this.m_TextPane != null)
                {
                    this.m_TextPane.setFont(this.m_fgColor, this.m_bgColor, new Font(this.m_fontName, this.m_fontSize));
                }
                this.m_ListPane.setFont(new Font(this.m_listFontName, this.m_listFontSize));
                // The list, KWIC and tree panes share one font family and size.
                this.m_KWICPane.setFont(new Font(this.m_listFontName, this.m_listFontSize));
                this.m_TreePane.setFont(new Font(this.m_listFontName, this.m_listFontSize));
                this.searchToolStripComboBox.Font = new Font(this.m_boxFontName, this.m_boxFontSize);

                this.m_MultiInstance = Boolean.Parse(settings["MultiInstance"]);
                this.m_clipboardSearch = Boolean.Parse(settings["ClipboardSearch"]);
                this.m_expandAll = Boolean.Parse(settings["ExpandAll"]);

                this.g_searchOptions.excludeBinExt = settings["excludeBinExt"];
                this.g_searchOptions.iFilterExt = settings["iFilterExt"];
                this.m_editorPath = settings["EditorPath"];
                this.m_editorOpt = settings["EditorOpt"];
                m_IndexPath = settings["IndexPath"];
                this.m_thesaurusPath = settings["ThesaurusPath"];

                g_searchOptions.PreTextLen = int.Parse(settings["PreTextLen"]);
                g_searchOptions.PostTextLen = int.Parse(settings["PostTextLen"]);
                g_searchOptions.MaxHit = int.Parse(settings["MaxHit"]);
                g_searchOptions.MaxMatchInFile = int.Parse(settings["MaxMatchInFile"]);
                g_searchOptions.FTSearchArea = int.Parse(settings["FTSearchArea"]);
                g_searchOptions.ListExtFilter = Boolean.Parse(settings["ListExtFilter"]);
                // The old and new values are compared before assignment. A change in PDF page
                // numbering, paragraph filling or HTML tag removal clears the cache, so that text
                // converted under the old options is not reused.
                if (g_searchOptions.PDFPageNum != Boolean.Parse(settings["PDFPageNum"])
                 || g_searchOptions.PDFFillParagraph != Boolean.Parse(settings["PDFFillParagraph"])
                 || g_searchOptions.HTMLRemoveTag != Boolean.Parse(settings["RemoveTag"]))
                {
                    CacheClear();
                }
                g_searchOptions.PDFPageNum = Boolean.Parse(settings["PDFPageNum"]);
                g_searchOptions.PDFFillParagraph = Boolean.Parse(settings["PDFFillParagraph"]);
                g_searchOptions.HTMLRemoveTag = Boolean.Parse(settings["RemoveTag"]);
                // A new expiration time alone does not clear the cache.
                g_searchOptions.CacheExpirationSeconds = int.Parse(settings["CacheExpirationSeconds"]);
                this.m_GrepLineNum = Boolean.Parse(settings["GrepLineNum"]);
                this.m_GrepFullPath = Boolean.Parse(settings["GrepFullPath"]);
                this.m_GrepExtension = Boolean.Parse(settings["GrepExtension"]);
                this.m_GrepOverlap = int.Parse(settings["GrepOverlap"]);
                this.m_GrepSeparator = settings["GrepSeparator"];
                this.m_KWICPrevWord = Boolean.Parse(settings["KWICPrevWord"]);
                g_searchOptions.GrepLineByLine = Boolean.Parse(settings["GrepLineByLine"]);
                // MaxText and TextControl are parsed as uint, so a negative entry throws.
                this.m_MaxText = uint.Parse(settings["MaxText"]);
                this.m_WordWrap = Boolean.Parse(settings["WordWrap"]);
                this.m_PDFViewInBrowser = Boolean.Parse(settings["PDFViewInBrowser"]);
                this.m_LineNumber = Boolean.Parse(settings["LineNumber"]);
                this.m_ShowsHRuler = Boolean.Parse(settings["ShowsHRuler"]);
                this.m_DrawsEol = Boolean.Parse(settings["DrawsEol"]);
                this.m_DrawsTab = Boolean.Parse(settings["DrawsTab"]);
                this.m_DrawsSpace = Boolean.Parse(settings["DrawsSpace"]);
                this.m_DrawsFullWidthSpace = Boolean.Parse(settings["DrawsFullWidthSpace"]);
                this.m_TextControl = uint.Parse(settings["TextControl"]);
                g_searchOptions.XLSCellAddr = Boolean.Parse(settings["XLSCellAddr"]);
                g_searchOptions.XLSSingleLine = Boolean.Parse(settings["XLSSingleLine"]);
                this.m_Highlighter = Boolean.Parse(settings["Highlighter"]);
                this.m_ListCheckBoxes = Boolean.Parse(settings["ListCheckBoxes"]);
                this.m_ShowWithKeyUpDown = Boolean.Parse(settings["ShowWithKeyUpDown"]);
                this.m_ShowWhenCheckedFolder = Boolean.Parse(settings["ShowWhenCheckedFolder"]);
                // Without a text pane, these display toggles stay only in the fields.
                if (this.m_TextPane != null)
                {
                    this.m_TextPane.SetShowsLineNumber(this.m_LineNumber);
                    this.m_TextPane.SetShowsHRuler(this.m_ShowsHRuler);
                    this.m_TextPane.SetDraws(this.m_DrawsEol, this.m_DrawsTab, this.m_DrawsSpace, this.m_DrawsFullWidthSpace);
                    this.m_TextPane.SetHighlighter(this.m_Highlighter);
                }
                this.m_ListPane.SetListCheckBoxes(this.m_ListCheckBoxes);
                this.m_ListPane.SetShowWithKeyUpDown(this.m_ShowWithKeyUpDown);
                // The search pane receives the updated options so that its controls match.
                this.m_SearchPane.SetSearchOptions(this.g_searchOptions);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on both the OK and cancel paths.
            settingsDialog.Dispose();
        }
        /// <summary>
        /// Opens the help file through the shell, so the system's registered viewer handles it. If
        /// the file is missing, nothing happens and no message is shown.
        /// </summary>
        private void ShowHelp()
        {
            String exePath = Application.ExecutablePath;
            // GetParent returns null for a root path. Concatenating null yields
            // "\KWICFinder4.chm", a path relative to the current drive's root.
            string exeDir = Directory.GetParent(exePath)?.ToString();
            string chmPath = exeDir + "\\KWICFinder4.chm";
            if (File.Exists(chmPath))
            {
                ProcessStartInfo processInfo = new ProcessStartInfo(chmPath);
                processInfo.UseShellExecute = true;
                Process.Start(processInfo);
            }
        }
        
        /// <summary>
        /// Shows the about box modally, owned by the main form.
        /// </summary>
        private void ShowAboutDialog()
        {
            AboutDialog dialog = new AboutDialog();

            dialog.Owner = this;
            dialog.ShowDialog();
        }
        /// <summary>
        /// Shows AboutBoxFree the same way as the about box above.
        /// </summary>
        private void ShowAboutDialogFree()
        {
            AboutBoxFree dialog = new AboutBoxFree();

            dialog.Owner = this;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Flips the flag, then lets ChangeEditMode apply it.
        /// </summary>
        private void ToggleEditMode()
        {
            this.m_editMode = !this.m_editMode;
            ChangeEditMode(m_editMode);
        }

        /// <summary>
        /// The text pane is read-only exactly when editMode is false. The drop-down label shows
        /// "ReadOnly" or "Editable" to match. Callers can pass a value to force a mode.
        /// </summary>
        private void ChangeEditMode(bool editMode)
        {
            this.m_editMode = editMode;

            if (this.m_TextPane != null)
            {
                this.m_TextPane.SetReadOnly(!this.m_editMode);
            }
            toolStripDropDownButton3.Text = this.m_editMode == false ? "ReadOnly" : "Editable";
        }

        /// <summary>
        /// Chooses the first name in m_currentRoot that has no file on disk. The order is
        /// NoName.txt, then NoName(2).txt, NoName(3).txt and so on. For example, if NoName.txt and
        /// NoName(2).txt exist, the loop runs twice and chooses NoName(3).txt.
        /// </summary>
        private void NewFile()
        {
            string fileName = Resources.NoName;
            int number = 1;

            string pathString = Path.Combine(m_currentRoot, fileName + ".txt");
            while (System.IO.File.Exists(pathString))
            {
                // Numbering starts at 2, because the unnumbered name counts as the first.
                ++number;
                fileName = Resources.NoName + "(" + number + ")";

                pathString = Path.Combine(m_currentRoot, fileName + ".txt");
            }
            this.m_curTextFile = Path.Combine(m_currentRoot, fileName + ".txt");
            // A new document always opens editable.
            this.m_editMode = true;

            // A new document uses Shift_JIS. Its EncodingName is shown in the encoding drop-down.
            Encoding encoding = System.Text.Encoding.GetEncoding("shift_jis");
            // Loads empty text under the chosen path, using the current MaxText and word-wrap
            // settings.
            this.WriteDocument("", (int)m_MaxText, m_WordWrap, this.m_curTextFile, encoding, true);
            this.m_TextPane.SetReadOnly(!this.m_editMode);
            this.toolStripStatusLabel1.Text = this.m_curTextFile;
            this.toolStripDropDownButton3.Text = "Editable";
            this.toolStripDropDownButton2.Text = encoding.EncodingName;
            // Clears the fourth status label, which has no content for a new empty document.
            this.toolStripStatusLabel4.Text = "";
        }
        /// <summary>
        /// Sends the chosen file through listPane_SelectItem, the same path used when an item is
        /// selected in the list, then records it in the recent-files list. Cancel does nothing.
        /// </summary>
        private void OpenFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FileName = "";
            ofd.InitialDirectory = m_currentRoot;
            ofd.Filter = "All(*.*)|*.*";
            ofd.Title = Resources.Open;
            ofd.RestoreDirectory = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                this.listPane_SelectItem(ofd.FileName);
                mruManager.AddRecentFile(ofd.FileName);
            }
        }
        /// <summary>
        /// g_searchOptions is first replaced with the search pane's current options. The sv_ fields
        /// are set afterwards, because assigning them earlier would lose them to that replacement.
        /// </summary>
        private void SaveEnvironment()
        {
            SaveFileDialog sfd = new SaveFileDialog();

            // With a null InitialDirectory, the dialog picks its own starting folder.
            sfd.InitialDirectory = null;
            sfd.Filter = "Environment|*.env|All Files(*.*)|*.*";
            sfd.Title = "Save As";
            sfd.RestoreDirectory = true;
            sfd.OverwritePrompt = true;
            sfd.CheckPathExists = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SearchOptions));
                // FileMode.Create truncates an existing file. OverwritePrompt has already asked
                // the user to confirm.
                FileStream stream = new FileStream(sfd.FileName, FileMode.Create);
                g_searchOptions = m_SearchPane.GetSearchOptions();
                g_searchOptions.sv_currentRoot = m_currentRoot;
                // The tree's checked folders are refreshed into g_checkedPaths and packed into a
                // single value for serialization.
                this.g_checkedPaths = m_Explorer.treeExplorer.CheckedNodeList();
                g_searchOptions.sv_checkedPaths = PackCheckedPaths(this.g_checkedPaths);
                g_searchOptions.sv_IndexPath = m_IndexPath;
                serializer.Serialize(stream, g_searchOptions);
                stream.Close();
            }
        }
        private void RestoreEnvironment()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Environment|*.env|All Files(*.*)|*.*";

            // The extension check is exact and case-sensitive, so a file named "a.ENV" is ignored
            // even though the filter lets any file be chosen.
            if (ofd.ShowDialog() == DialogResult.OK && System.IO.Path.GetExtension(ofd.FileName) == ".env")
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SearchOptions));
                // The using statement covers only the Deserialize call, so the stream is closed
                // before the steps that follow.
                using (FileStream stream = new FileStream(ofd.FileName, FileMode.Open))
                g_searchOptions = (SearchOptions)serializer.Deserialize(stream);
                // The restored options may convert PDF and HTML files otherwise.
                CacheClear();

                // Reverses SaveEnvironment by taking the root, the unpacked checked paths and the
                // index path from the restored options.
                m_currentRoot = g_searchOptions.sv_currentRoot;
                this.g_checkedPaths = UnpackCheckedPaths(g_searchOptions.sv_checkedPaths);
                m_IndexPath = g_searchOptions.sv_IndexPath;

                // All checks are cleared first, so only the restored folders end up checked.
                m_Explorer.treeExplorer.UncheckDirectories();
                // The restored checks are used only when the list is non-empty and its first entry
                // is non-empty. A list whose first entry is empty is treated as having no checks.
                if (this.g_checkedPaths.Count() > 0 && this.g_checkedPaths[0].Length > 0)
                {
                    addAddressBar(m_currentRoot);
                    m_Explorer.treeExplorer.CheckDirectories(this.g_checkedPaths);
                }
                else
                {
                    // The address bar and file list are refreshed here only when ChangeDirectory
                    // returns false.
                    if(!m_Explorer.treeExplorer.ChangeDirectory(m_currentRoot))
                    {
                        addAddressBar(m_currentRoot);
                        this.m_ListPane.showListItems(this.GetSelectedPaths(), isListExtFilter());
                    }
                }
                // The search pane is updated last, with the options just read from the file.
                this.m_SearchPane.SetSearchOptions(g_searchOptions);
            }
        }

        /// <summary>
        /// Treats the selected node's text as a folder path. A node with empty text is ignored.
        /// </summary>
        private void explorerPane_AfterSelect(object sender, TreeViewEventArgs e)
        {
            String str = e.Node.Text;
            if (str.Length == 0) return;

            if (this.g_formLoaded == true)
            {
                // Before the form has finished loading, the root is left unchanged and the list is
                // not refreshed, but the address bar is still set. A doubled backslash after the
                // drive colon is collapsed, so "C:" followed by two backslashes and "Data" becomes
                // "C:\Data".
                m_currentRoot = str.Replace(":\\\\", ":\\");
            }
            addAddressBar(m_currentRoot);
            // A hidden list pane is activated so that the folder's files become visible.
            if (this.m_ListPane.Visible == false)
            {
                this.m_ListPane.Activate();
            }
            if (this.g_formLoaded == true)
            {
                this.m_ListPane.showListItems(this.GetSelectedPaths(), this.isListExtFilter());
            }
        }
    }
}
