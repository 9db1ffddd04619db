/*
 * Status-bar handlers for the main form. Each encoding item applies a fixed encoding to the text
 * pane, if one exists, and shows that encoding's name on the drop-down button. The edit-mode
 * drop-down enables its read-only and editable items only when the pane reports an encoding and
 * the current file is not a .zip or .rar archive. Those items call ChangeEditMode with false or
 * true.
 */
#define KWIC3
using System;
using System.Windows.Forms;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using System.Windows.Forms.Design;
using WeifenLuo.WinFormsUI.Docking;
using IFilterTextReader;

namespace KWICFinder4
{
	public partial class Form1
	{
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not on the finalizer
			// path, and the container may be null.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void aSCIIToolStripMenuItem2_Click( object sender, EventArgs e )
		{
			var enc = System.Text.Encoding.ASCII;
			// The button text changes even when no pane is open.
			if ( m_TextPane != null )
				m_TextPane.SetEncoding( enc );
			toolStripDropDownButton2.Text = enc.EncodingName;
		}

		private void gb2312ToolStripMenuItem2_Click( object sender, EventArgs e )
		{
			// GetEncoding by name throws if the platform lacks that code page.
			var enc = System.Text.Encoding.GetEncoding( "gb2312" );
            if ( m_TextPane != null )
				m_TextPane.SetEncoding( enc );
			toolStripDropDownButton2.Text = enc.EncodingName;
		}

		private void big5ToolStripMenuItem2_Click( object sender, EventArgs e )
		{
			var enc = System.Text.Encoding.GetEncoding( "big5" );
			if ( m_TextPane != null )
				m_TextPane.SetEncoding( enc );
			toolStripDropDownButton2.Text = enc.EncodingName;
		}

		private void ksc56011987ToolStripMenuItem2_Click( object sender, EventArgs e )
		{
			var enc = System.Text.Encoding.GetEncoding( "ks_c_5601-1987" );
			if ( m_TextPane != null )
				m_TextPane.SetEncoding( enc );
			toolStripDropDownButton2.Text = enc.EncodingName;
		}

		private void toolStripDropDownButton3_DropDownOpening( object sender, EventArgs e )
		{
			System.Text.Encoding enc = m_TextPane != null ? m_TextPane.GetEncoding() : null;
			if ( m_curTextFile != null )
			{
				// The extension match ignores case, so a path ending in .ZIP also disables both
				// edit-mode items.
				if ( string.Equals( System.IO.Path.GetExtension( m_curTextFile ), ".zip", StringComparison.OrdinalIgnoreCase ) || 
					 string.Equals( System.IO.Path.GetExtension( m_curTextFile ), ".rar", StringComparison.OrdinalIgnoreCase ) )
				{
					enc = null;
				}
			}
			readOnlyToolStripMenuItem.Enabled = enc != null;
			editableToolStripMenuItem.Enabled = enc != null;
		}

		private void readOnlyToolStripMenuItem_Click( object sender, EventArgs e )
		{
			ChangeEditMode( false );
		}

		private void editableToolStripMenuItem_Click( object sender, EventArgs e )
		{
			ChangeEditMode( true );
		}
	}
}
