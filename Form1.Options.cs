/*
 * Menu and toolbar handlers for the main form, covering find and replace in the text pane, option
 * toggles, clearing the history lists, network drive dialogs, help, the about box and the choice
 * of file encoding. Most handlers only flip a form field or pass the click on to a form method.
 * The encoding menu shares one field, m_CodePage, with its item handlers: a click stores a code
 * page, with 0 meaning automatic, and the check marks are rebuilt from that field each time the
 * menu opens.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using WilsonProgramming;
using System.Web;
using System.Xml.Serialization;
using System.Media;
using System.Runtime.Caching;

namespace KWICFinder4 {
	public partial class Form1 : Form {

		//
		// Handy editing stuff
		//
		private void nextToolStripMenuItem_Click(object sender, EventArgs e) {
			// The pane may not exist yet or may be hidden; in either case the command is ignored
			// rather than run on an unseen pane.
			if (this.m_TextPane != null && this.m_TextPane.Visible) this.m_TextPane.DoFindNext();
		}

		private void previousToolStripMenuItem_Click(object sender, EventArgs e) {
			if (this.m_TextPane != null && this.m_TextPane.Visible) this.m_TextPane.DoFindPrevious();
		}

		private void replaceToolStripMenuItem_Click(object sender, EventArgs e) {
			// Replace also needs the pane to be editable, so nothing opens while the pane reports
			// itself read-only.
			if (this.m_TextPane != null && this.m_TextPane.Visible && !this.m_TextPane.GetReadOnly()) this.m_TextPane.OpenReplaceDialog();
		}

		//
		// Options
		//
		private void editModeToolStripMenuItem1_Click(object sender, EventArgs e) {
			ToggleEditMode();
		}

		private void wordWrapToolStripMenuItem1_Click(object sender, EventArgs e) {
			// Only the field and the check mark change here; the pane is not touched by this
			// handler.
			m_WordWrap = !m_WordWrap;
			wordWrapToolStripMenuItem1.Checked = m_WordWrap;
		}

		private void removeHTMLTagToolStripMenuItem1_Click(object sender, EventArgs e) {
			// After the option flips, the form's cache is cleared, since results held in it were
			// built under the other setting.
			g_searchOptions.HTMLRemoveTag = !g_searchOptions.HTMLRemoveTag;
			this.CacheClear();
		}

		private void resetToolStripMenuItem_Click(object sender, EventArgs e) {
			this.DoResetLayout();
		}

		private void historyClearToolStripMenuItem_Click(object sender, EventArgs e) {
			// The search box's history items are emptied before the search pane's list is set up
			// again.
			searchToolStripComboBox.Items.Clear();
			m_SearchPane.InitExtList();
		}

		private void addressClearToolStripMenuItem_Click(object sender, EventArgs e) {
			pathToolStripComboBox.Items.Clear();
		}

		private void pathToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			this.DoRefresh(false);
		}

		private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
			this.DoSettings();
		}

		private void connectToolStripMenuItem_Click(object sender, EventArgs e) {
			// Opens the Windows dialog for connecting a network drive; a window handle of 0 gives
			// the dialog no owner window.
			WNetConnectionDialog(0, RESOURCETYPE_DISK);
		}

		private void disconnectToolStripMenuItem_Click(object sender, EventArgs e) {
			WNetDisconnectDialog(0, RESOURCETYPE_DISK);
		}

		private void helpToolStripMenuItem1_Click(object sender, EventArgs e) {
			ShowHelp();
		}

		//
		// About box
		//
		private void aboutKWICFinderToolStripMenuItem_Click(object sender, EventArgs e) {
			ShowAboutDialog();
		}

		private void dockPanel1_ActiveContentChanged(object sender, EventArgs e) {
		}

		private void toolStripDropDownButton2_Click(object sender, EventArgs e) {

		}

		private void toolStripDropDownButton3_Click(object sender, EventArgs e) {
			// This toolbar button does the same as the Edit Mode menu item.
			ToggleEditMode();
		}

		private void encodingToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
			// Every item is cleared first, so at most one ends up checked and a stale mark from an
			// earlier code page does not remain.
			uTF16ToolStripMenuItem.Checked = false;
			uTF8ToolStripMenuItem.Checked = false;
			shiftJISToolStripMenuItem.Checked = false;
			eUCJPToolStripMenuItem.Checked = false;
			iso2022jpToolStripMenuItem.Checked = false;
			aSCIIToolStripMenuItem.Checked = false;
			gb2312ToolStripMenuItem.Checked = false;
			big5ToolStripMenuItem.Checked = false;
			ksc56011987ToolStripMenuItem.Checked = false;
			autoToolStripMenuItem.Checked = false;

			// Zero means automatic detection; returning here means GetEncoding is never called
			// with 0.
			if (m_CodePage == 0) { autoToolStripMenuItem.Checked = true; return; }
			var enc = Encoding.GetEncoding(m_CodePage);

			// The tests run in order and the first match wins; if the stored code page matches
			// none of them, every item stays unchecked.
			if (enc == Encoding.Unicode || enc == Encoding.GetEncoding("UTF-16")) { uTF16ToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.UTF8) { uTF8ToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.GetEncoding("shift_jis")) { shiftJISToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.GetEncoding("euc-jp")) { eUCJPToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.GetEncoding("iso-2022-jp")) { iso2022jpToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.ASCII) { aSCIIToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.GetEncoding("gb2312")) { gb2312ToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.GetEncoding("big5")) { big5ToolStripMenuItem.Checked = true; return; }
			if (enc == Encoding.GetEncoding("ks_c_5601-1987")) { ksc56011987ToolStripMenuItem.Checked = true; return; }
		}

		private void uTF16ToolStripMenuItem_Click(object sender, EventArgs e) {
			// Each item handler stores only the code page number; the check marks are set the next
			// time the menu opens.
			m_CodePage = Encoding.Unicode.CodePage;
		}

		private void uTF8ToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.UTF8.CodePage;
		}

		private void shiftJISToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.GetEncoding("shift_jis").CodePage;
		}

		private void eUCJPToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.GetEncoding("euc-jp").CodePage;
		}

		private void jISToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.GetEncoding("iso-2022-jp").CodePage;
		}

		private void aSCIIToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.ASCII.CodePage;
		}

		private void gb2312ToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.GetEncoding("gb2312").CodePage;
		}

		private void big5ToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.GetEncoding("big5").CodePage;
		}

		private void ksc56011987ToolStripMenuItem_Click(object sender, EventArgs e) {
			m_CodePage = Encoding.GetEncoding("ks_c_5601-1987").CodePage;
		}

		private void autoToolStripMenuItem_Click(object sender, EventArgs e) {
			// Zero is the automatic setting that the menu-opening handler checks for first.
			m_CodePage = 0;
		}

	}
}
