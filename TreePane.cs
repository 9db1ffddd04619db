/*
 * Shows search results as a two-level tree, with one node per file and one child per
 * keyword-in-context match, and passes the user's selections and commands to the host through the
 * AfterSelect, EditFile and OpenFile events. RefreshTreeView stores the latest results and builds
 * nodes at once only while the pane is visible; otherwise TreePane_VisibleChanged builds them the
 * first time the pane is shown. Each node's Tag says what it is: "dir" marks a file node, and a
 * match node holds "offset\tline". Match text is joined with tabs so the handlers can split the
 * matched word back out.
 */
namespace KWICFinder4
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;
  using WeifenLuo.WinFormsUI.Docking;

  public class TreePane : DockContent
  {
    /// <summary>
    /// Raised with the file path, the character offset of the match and the match length; a file
    /// node reports offset 0 and length 0.
    /// </summary>
    public delegate void AfterSelectDelegate(string path, int pos, int len);
    public event TreePane.AfterSelectDelegate AfterSelect;

    public delegate void EditFileDelegate(string path, int line);
    public event TreePane.EditFileDelegate EditFile;

    public delegate void OpenFileDelegate(string path);
    public event TreePane.OpenFileDelegate OpenFile;

    /// <summary>
    /// Latest results, kept so a hidden pane can build its nodes later when it becomes visible.
    /// </summary>
    private List<GrepInfo> g_ginfolist;
    private bool g_expandAll;
    private int g_preTextLen;
    /// <summary>
    /// True once the stored results have been turned into nodes; RefreshTreeView resets it so the
    /// next show rebuilds.
    /// </summary>
    private bool g_refreshed;
    private int g_leftMargin = 27 * 8;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TreeView treeView1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem expandALLToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;

    public TreePane()
    {
      this.InitializeComponent();

      // The pane cannot be closed by the user, only hidden by the dock layout.
      this.CloseButton = false;
      this.CloseButtonVisible = false;

      // Keeps the selected match highlighted while focus is in another pane.
      this.treeView1.HideSelection = false;
      this.treeView1.Font = new Font("MS Gothic", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));

      // Hooks the deferred build for results that arrive while the pane is hidden.
      this.VisibleChanged += new System.EventHandler(this.TreePane_VisibleChanged);
    }

    /// <summary>
    /// Column padding is measured with the tree's font during a build, so a new font only aligns
    /// the columns at the next refresh.
    /// </summary>
    public void setFont(Font font)
    {
      this.treeView1.Font = font;
    }

    public TreeView GetTreeView()
    {
      return this.treeView1;
    }
    /// <summary>
    /// Always replaces the stored results, even when nothing is built now. A null list is stored
    /// but never built, so the old nodes stay on screen.
    /// </summary>
    public void RefreshTreeView(List<GrepInfo> ginfolist, bool expandAll, int preTextLen)
    {
      this.g_ginfolist = ginfolist;
      this.g_expandAll = expandAll;
      this.g_preTextLen = preTextLen;
      this.g_refreshed = false;

      if (this.Visible && g_ginfolist != null)
      {
        DoRefresh(ginfolist, expandAll, preTextLen);
        g_refreshed = true;
      }
    }
    /// <summary>
    /// Rebuilds every node from scratch. File nodes show the path, and match nodes show "line: pad
    /// \t pre \t match \t post". The padding right-aligns the preceding text near 30% of the pane
    /// width. Example: with a 400 px pane, a target of 120 px, preceding text 80 px wide and a 6 px
    /// space, val1 is 40 and val2 is 6 spaces. Text wider than 120 px makes val1 negative and adds
    /// no padding.
    /// </summary>
    private void DoRefresh(List<GrepInfo> ginfolist, bool expandAll, int preTextLen)
    {
      g_leftMargin = (preTextLen + 2) * 12;
      // Width of a single space, the unit used to turn leftover pixels into padding.
      Size sz3 = this.MeasureText(" ", treeView1.Font, this.Width, 16);
      treeView1.BeginUpdate();
      treeView1.Nodes.Clear();

      foreach (GrepInfo grepinfo in ginfolist)
      {
        TreeNode node = new TreeNode(grepinfo.Path);
        node.Tag = "dir";
        treeView1.Nodes.Add(node);
        if (grepinfo.MatchInfo != null)
        {
          foreach (KWICInfo kwicinfo in grepinfo.MatchInfo)
          {
            Size sz = this.MeasureText(kwicinfo.PreString, treeView1.Font, this.Width, preTextLen);
            int val1 = (int)((this.Width * 0.30) - sz.Width);
            int val2 = val1 / sz3.Width;
            string spc = val2 > 0 ? new string(' ', val2) : "";
            // {0,5} right-aligns the line number in five characters, for example 42 becomes "
            // 42". The three tabs let a split yield pre, match and post as words[1] to words[3],
            // as long as those strings contain no tab.
            TreeNode child = new TreeNode(string.Format("{0,5}", kwicinfo.LineNumber) + ":" + spc + "\t" + kwicinfo.PreString + " \t" + kwicinfo.MatchString + "\t " + kwicinfo.PostString);
            child.Tag = kwicinfo.Offset + "\t" + kwicinfo.LineNumber;
            node.Nodes.Add(child);
          }
        }
      }

      // Nodes are expanded only after EndUpdate. Without expandAll only the first file is opened.
      treeView1.EndUpdate();
      if (expandAll)
      {
        treeView1.ExpandAll();
      }
      else if (treeView1.Nodes.Count > 0)
      {
        treeView1.Nodes[0].Expand();
      }
    }
    /// <summary>
    /// Measures with TextRenderer and NoPadding inside a width-by-height box, on a Graphics made
    /// from the tree and disposed before returning.
    /// </summary>
    private Size MeasureText(string s, Font fnt, int width, int height)
    {
      Graphics grp = treeView1.CreateGraphics();
      Size sz = new Size(width, height);
      TextFormatFlags flags = TextFormatFlags.NoPadding;

      Size szFit = TextRenderer.MeasureText(grp, s, fnt, sz, flags);

      grp.Dispose();

      return szFit;
    }
    public void ClearItems()
    {
      treeView1.Nodes.Clear();
    }

    /// <summary>
    /// Does nothing unless AfterSelect has a subscriber. The match length is taken from the match
    /// field of the node text (words[2]), and the offset from the first Tag field.
    /// </summary>
    private void ShowSelectedItem(TreeNode node)
    {
      if (AfterSelect != null)
      {
        if (node == null)
        {
          return;
        }
        if ((string)node.Tag == "dir")
        {
          AfterSelect(node.Text, 0, 0);
          return;
        }

        string[] words = node.Text.Split('\t');
        string[] tags = ((string)node.Tag).Split('\t');
        if (tags.Length > 1)
        {
          int pos = int.Parse(tags[0]);
          AfterSelect(node.Parent.Text, pos, words[2].Length);
        }
      }
    }
    /// <summary>
    /// A match node opens its parent file, because only file nodes carry the path.
    /// </summary>
    private void DoOpenFile(TreeNode node)
    {
      if (node == null)
      {
        return;
      }
      if (OpenFile != null)
      {
        if ((string)node.Tag == "dir")
        {
          OpenFile(node.Text);
          return;
        }
        OpenFile(node.Parent.Text);
      }
    }
    /// <summary>
    /// For a match node the line comes from the second Tag field.
    /// </summary>
    private void DoEditFile(TreeNode node)
    {
      if (node == null)
      {
        return;
      }
      if (EditFile != null)
      {
        if ((string)node.Tag == "dir")
        {
          EditFile(node.Text, 0);
          return;
        }

        string[] tags = ((string)node.Tag).Split('\t');
        if (tags.Length > 1)
        {
          int line = int.Parse(tags[1]);
          EditFile(node.Parent.Text, line);
        }
      }
    }
    /// <summary>
    /// The clipboard gets one line. For a file node it is the path; for a match node it is path,
    /// offset, line, pre, match and post, tab-separated. The pre and post fields keep the single
    /// spaces added next to their tabs.
    /// </summary>
    private void DoCopy(TreeNode node)
    {
      if (node == null)
      {
        return;
      }
      Clipboard.Clear();
      StringBuilder sb = new StringBuilder();
      if ((string)node.Tag == "dir")
      {
        sb.AppendLine(node.Text);
      }
      else
      {
        string[] words = node.Text.Split('\t');
        string[] tags = ((string)node.Tag).Split('\t');
        if (tags.Length > 1)
        {
          int pos = int.Parse(tags[0]);
          int line = int.Parse(tags[1]);
          string s = node.Parent.Text + "\t" + pos + "\t" + line + "\t" + words[1] + "\t" + words[2] + "\t" + words[3];
          sb.AppendLine(s);
        }
      }
      Clipboard.SetText(sb.ToString());
    }
    private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      DoEditFile(treeView1.SelectedNode);
    }
    /// <summary>
    /// Uses the node under the pointer, so a click on empty space finds null and raises nothing.
    /// </summary>
    private void treeView1_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        TreeNode node = treeView1.GetNodeAt(e.Location);
        ShowSelectedItem(node);
      }
    }
    /// <summary>
    /// Arrow keys are handled on key-up so that SelectedNode has already moved to the new node.
    /// </summary>
    private void treeView1_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
      {
        ShowSelectedItem(treeView1.SelectedNode);
      }
      else if ((e.Modifiers & Keys.Control) == Keys.Control && e.KeyCode == Keys.C)
      {
        DoCopy(treeView1.SelectedNode);
      }
      else if (e.KeyCode == Keys.Enter)
      {
        DoEditFile(treeView1.SelectedNode);
      }
    }
    /// <summary>
    /// Node commands need a selection, and Expand/Collapse need at least one node.
    /// </summary>
    private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
    {
      bool isSelected = treeView1.SelectedNode != null;
      this.openToolStripMenuItem.Enabled = isSelected;
      this.editToolStripMenuItem.Enabled = isSelected;
      this.copyToolStripMenuItem.Enabled = isSelected;
      this.propertiesToolStripMenuItem.Enabled = isSelected;
      if (treeView1.Nodes.Count > 0)
      {
        this.expandALLToolStripMenuItem.Enabled = true;
        this.collapseAllToolStripMenuItem.Enabled = true;
      }
      else
      {
        this.expandALLToolStripMenuItem.Enabled = false;
        this.collapseAllToolStripMenuItem.Enabled = false;
      }
    }

    private void editToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DoEditFile(treeView1.SelectedNode);
    }

    private void copyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DoCopy(treeView1.SelectedNode);
    }

    private void collapseAllToolStripMenuItem_Click(object sender, EventArgs e)
    {
      treeView1.CollapseAll();
    }

    private void expandALLToolStripMenuItem_Click(object sender, EventArgs e)
    {
      treeView1.ExpandAll();
    }

    private void openToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DoOpenFile(treeView1.SelectedNode);
    }

    private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (treeView1.SelectedNode == null)
      {
        return;
      }

      string path;
      if ((string)treeView1.SelectedNode.Tag == "dir")
      {
        path = treeView1.SelectedNode.Text;
      }
      else
      {
        path = treeView1.SelectedNode.Parent.Text;
      }
      // Asks FileUtil to show a properties view for the file, using the parent path when a match
      // node is selected.
      FileUtil.ObjectProperties(2u, path);
    }

    /// <summary>
    /// Builds the stored results only once per RefreshTreeView, the first time the pane becomes
    /// visible afterwards.
    /// </summary>
    private void TreePane_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible && g_ginfolist != null && !g_refreshed)
      {
        DoRefresh(g_ginfolist, g_expandAll, g_preTextLen);
        this.g_refreshed = true;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the tree and its context menu, applies the resource layout and text, and wires the
    /// tree's mouse, key and double-click events and each menu item's Click to the handlers above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreePane));
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.expandALLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // treeView1
      // 
      this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
      resources.ApplyResources(this.treeView1, "treeView1");
      this.treeView1.Name = "treeView1";
      this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
      this.treeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyUp);
      this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.openToolStripMenuItem,
        this.editToolStripMenuItem,
        this.toolStripSeparator1,
        this.copyToolStripMenuItem,
        this.toolStripSeparator2,
        this.expandALLToolStripMenuItem,
        this.collapseAllToolStripMenuItem,
        this.toolStripSeparator3,
        this.propertiesToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
      this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
      this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
      // 
      // editToolStripMenuItem
      // 
      this.editToolStripMenuItem.Name = "editToolStripMenuItem";
      resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
      this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
      this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // expandALLToolStripMenuItem
      // 
      this.expandALLToolStripMenuItem.Name = "expandALLToolStripMenuItem";
      resources.ApplyResources(this.expandALLToolStripMenuItem, "expandALLToolStripMenuItem");
      this.expandALLToolStripMenuItem.Click += new System.EventHandler(this.expandALLToolStripMenuItem_Click);
      // 
      // collapseAllToolStripMenuItem
      // 
      this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
      resources.ApplyResources(this.collapseAllToolStripMenuItem, "collapseAllToolStripMenuItem");
      this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.collapseAllToolStripMenuItem_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // propertiesToolStripMenuItem
      // 
      this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
      resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
      this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
      // 
      // TreePane
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.treeView1);
      this.Name = "TreePane";
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

  }
}
