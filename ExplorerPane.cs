/*
 * Wraps an ExplorerTreeView that fills a dockable pane without a close button; the field is public
 * so the main form can reach the tree directly.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
    /// <summary>
    /// The folder tree. Form1 handles its selection and check events and reads the checked
    /// folders from treeExplorer.
    /// </summary>
    public class ExplorerPane : DockContent
    {
        public WilsonProgramming.ExplorerTreeView treeExplorer;

        public ExplorerPane()
        {
            InitializeComponent();

            this.CloseButton = false;
            this.CloseButtonVisible = false;
        }

        private void InitializeComponent()
        {
            this.treeExplorer = new WilsonProgramming.ExplorerTreeView();
            this.SuspendLayout();
            // 
            // treeExplorer
            // 
            this.treeExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeExplorer.Name = "treeExplorer";
            this.treeExplorer.TabIndex = 0;
            // 
            // ExplorerPane
            // 
            this.ClientSize = new System.Drawing.Size(250, 400);
            this.Controls.Add(this.treeExplorer);
            this.Name = "ExplorerPane";
            this.Text = "Explorer";
            this.ResumeLayout(false);
        }
    }
}
