/*
 * Builds the main window's docked panes and saves their state. CreateStandardControls creates each
 * pane, using CreateNewDocument for the editor, whose type is chosen by the TextControl setting.
 * CreateLayout then restores the pane arrangement from the saved layout file, or falls back to a
 * default. When the form closes, it saves any pending edits, then writes the layout, settings,
 * history, search path and filter.
 */
using System;
using System.IO;
using System.Windows.Forms;

using KWICFinder4.Properties;
using System.Web;
using System.IO.Compression;

using IFilterTextReader;

using WeifenLuo.WinFormsUI.Docking;

using TreeView = System.Windows.Forms.TreeView;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_ListPane.stopFileSystemWatcher();

            // The editor is saved only when it exists, is writable and has unsaved changes; a
            // read-only or unchanged document is left alone.
            if (m_TextPane != null && !m_TextPane.GetReadOnly() && m_TextPane.GetModified())
            {
                m_TextPane.SaveAs();
            }

            m_SearchPane.SaveExtList();
            dockPanel1.SaveAsXml(m_configFile);
            SaveSettings();
            SaveHistory();
            SaveSearchPath();
            SaveFilter();
            // The clipboard format listener is removed only when the OS major version is 6 or
            // higher; on older systems this call is skipped.
            if (osInfo.Version.Major >= 6)
            {
                Win32ClipBoard.RemoveClipboardFormatListener(this.Handle);
            }
        }

        void CreateStandardControls()
        {
            m_Explorer = new ExplorerPane();
            m_ListPane = new ListPane();
            m_KWICPane = new KWICPane();
            m_TextPane = CreateNewDocument("Text");
            m_WebPane = new WebPane2();
            m_ConsolePane = new ConsolePane();
            m_SearchPane = new SearchPane();
            m_TreePane = new TreePane();
        }

        private object CreateNewDocument(string title)
        {
            // The result is declared dynamic so that the shared Set calls and TabText below bind
            // at run time to whichever pane type was created.
            dynamic result;

            // A TextControl value of 0 selects TextPane; any other value selects RichTextPane.
            if (Settings.Default.TextControl == 0u)
            {
                result = new TextPane();
                ((TextPane)result).SetOpenFile(new TextPane.OpenFileHandler(listPane_SelectItem));
                ((TextPane)result).SetModifiedChanged(new TextPane.ModifiedChangedEventHandler(textPane_ModifiedChanged));
                ((TextPane)result).SetPreviewKeyDown(new PreviewKeyDownEventHandler(panePreviewKeyDown));
            }
            else
            {
                result = new RichTextPane();
                ((RichTextPane)result).SetOpenFile(new RichTextPane.OpenFileHandler(listPane_SelectItem));
                ((RichTextPane)result).SetModifiedChanged(new RichTextPane.ModifiedChangedEventHandler(textPane_ModifiedChanged));
                ((RichTextPane)result).SetPreviewKeyDown(new PreviewKeyDownEventHandler(panePreviewKeyDown));
            }
            // The display options come from the form's current fields, so a new document matches
            // the current view settings.
            result.SetShowsLineNumber(m_LineNumber);
            result.SetShowsHRuler(m_ShowsHRuler);
            result.SetHighlighter(m_Highlighter);
            result.SetDraws(m_DrawsEol, m_DrawsTab, m_DrawsSpace, m_DrawsFullWidthSpace);
            result.TabText = title;

            return result;
        }

        void CreateLayout()
        {
            dockPanel1.DocumentStyle = DocumentStyle.DockingWindow;

            if (File.Exists(m_configFile))
            {
                // The deserialize delegate maps each saved entry back to a pane instance; when the
                // file is absent, DoResetLayout builds the default arrangement instead.
                dockPanel1.LoadFromXml(m_configFile, m_deserializeDockContent);
            }
            else
            {
                DoResetLayout();
            }

        }
    }
}
