/*
 * Edit-menu click handlers that pass copy, paste, select-all and find on to the text pane, and do
 * nothing unless the pane exists and is visible.
 */
using System;

namespace KWICFinder4
{
	public partial class Form1
	{
		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_TextPane != null && m_TextPane.Visible)
			{
				m_TextPane.Copy();
			}
		}

		private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_TextPane != null && m_TextPane.Visible)
			{
				// Paste is skipped when the pane reports read-only, so the menu never changes a
				// read-only pane.
				if (!m_TextPane.GetReadOnly())
				{
					m_TextPane.Paste();
				}
			}
		}

		private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_TextPane != null && m_TextPane.Visible)
			{
				m_TextPane.SelectAll();
			}
		}

		private void findToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_TextPane != null && m_TextPane.Visible)
			{
				m_TextPane.OpenFindDialog();
			}
		}
	}
}
