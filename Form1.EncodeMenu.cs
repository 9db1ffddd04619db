/*
 * Keeps the form's encoding drop-down button in step with the text pane held in m_TextPane. When
 * the list opens, it checks the item for the pane's current encoding, and it enables all items
 * only for an editable pane with a known encoding. Each click handler passes its encoding to the
 * pane and shows that encoding's name as the button caption. The opening handler only reads the
 * pane, so a choice made by a click shows as checked the next time the list opens.
 */
using System;
using System.Text;
namespace KWICFinder4;

public partial class Form1
{
	/// <summary>
	/// Rebuilds every check mark and Enabled flag from scratch each time the list opens, rather
	/// than keeping them from the last click.
	/// </summary>
	private void toolStripDropDownButton2_DropDownOpening(object sender, EventArgs e)
	{
		// Clearing all nine first means at most one item ends up checked, and none when the
		// encoding matches no case below.
		uTF8ToolStripMenuItem2.Checked = false;
		uTF16ToolStripMenuItem2.Checked = false;
		shiftJISToolStripMenuItem2.Checked = false;
		eUCJPToolStripMenuItem2.Checked = false;
		iso2022jpToolStripMenuItem2.Checked = false;
		aSCIIToolStripMenuItem2.Checked = false;
		gb2312ToolStripMenuItem2.Checked = false;
		big5ToolStripMenuItem2.Checked = false;
		ksc56011987ToolStripMenuItem2.Checked = false;

		if (m_TextPane == null)
		{
			// With no pane, every item stays unchecked and the Enabled flags keep whatever values
			// they were last given.
			return;
		}
		Encoding encoding = m_TextPane.GetEncoding();
		// Encoding has no == overload, so each test compares references, and a match needs the
		// pane to return the very instance that the static property or GetEncoding yields.
		if (encoding == Encoding.Unicode || encoding == Encoding.GetEncoding("UTF-16"))
		{
			uTF16ToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.UTF8)
		{
			uTF8ToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.GetEncoding("shift_jis"))
		{
			shiftJISToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.GetEncoding("euc-jp"))
		{
			eUCJPToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.GetEncoding("iso-2022-jp"))
		{
			iso2022jpToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.ASCII)
		{
			aSCIIToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.GetEncoding("gb2312"))
		{
			gb2312ToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.GetEncoding("big5"))
		{
			big5ToolStripMenuItem2.Checked = true;
		}
		else if (encoding == Encoding.GetEncoding("ks_c_5601-1987"))
		{
			ksc56011987ToolStripMenuItem2.Checked = true;
		}

		// For example, a read-only pane or a null encoding disables all nine items, though the
		// current one can still show as checked.
		bool all_enabled = !m_TextPane.GetReadOnly() && (encoding != null);
		uTF16ToolStripMenuItem2.Enabled = all_enabled;
		uTF8ToolStripMenuItem2.Enabled = all_enabled;
		shiftJISToolStripMenuItem2.Enabled = all_enabled;
		eUCJPToolStripMenuItem2.Enabled = all_enabled;
		iso2022jpToolStripMenuItem2.Enabled = all_enabled;
		aSCIIToolStripMenuItem2.Enabled = all_enabled;
		gb2312ToolStripMenuItem2.Enabled = all_enabled;
		big5ToolStripMenuItem2.Enabled = all_enabled;
		ksc56011987ToolStripMenuItem2.Enabled = all_enabled;
	}

	private void uTF16ToolStripMenuItem2_Click(object sender, EventArgs e)
	{
		Encoding encoding16le = Encoding.Unicode;
		if (m_TextPane != null)
		{
			m_TextPane.SetEncoding(encoding16le);
		}
		// The caption is set even when there is no pane, so it can name an encoding that no pane
		// received.
		toolStripDropDownButton2.Text = encoding16le.EncodingName;
	}

	private void uTF8ToolStripMenuItem2_Click(object sender, EventArgs e)
	{
		Encoding encodingUTF8 = Encoding.UTF8;
		if (m_TextPane != null)
		{
			m_TextPane.SetEncoding(encodingUTF8);
		}
		toolStripDropDownButton2.Text = encodingUTF8.EncodingName;
	}

	private void shiftJISToolStripMenuItem2_Click(object sender, EventArgs e)
	{
		Encoding encodingShiftJIS = Encoding.GetEncoding("shift_jis");
		if (m_TextPane != null)
		{
			m_TextPane.SetEncoding(encodingShiftJIS);
		}
		toolStripDropDownButton2.Text = encodingShiftJIS.EncodingName;
	}

	private void eUCJPToolStripMenuItem2_Click(object sender, EventArgs e)
	{
		Encoding encodingEUC_JP = Encoding.GetEncoding("euc-jp");
		if (m_TextPane != null)
		{
			m_TextPane.SetEncoding(encodingEUC_JP);
		}
		toolStripDropDownButton2.Text = encodingEUC_JP.EncodingName;
	}

	private void iso2022jpToolStripMenuItem2_Click(object sender, EventArgs e)
	{
		Encoding encodingISO_2022_JP = Encoding.GetEncoding("iso-2022-jp");
		if (m_TextPane != null)
		{
			m_TextPane.SetEncoding(encodingISO_2022_JP);
		}
		toolStripDropDownButton2.Text = encodingISO_2022_JP.EncodingName;
	}
}
