// Stands in for WilsonProgramming.ExplorerTreeView, the folder tree control of the explorer pane.
// A folder tree of the machine's roots (drives on Windows, "/" elsewhere) with check boxes; the
// subfolders of a node are read when it is first expanded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace WilsonProgramming
{
    public class ExplorerTreeView : TreeView
    {
        /// <summary>
        /// e.Node.Text is the full path of the selected folder.
        /// </summary>
        public delegate void AfterSelectEventDelegate(object sender, TreeViewEventArgs e);
        public new event AfterSelectEventDelegate AfterSelect;

        public delegate void PreviewKeyDownDelegate(object sender, PreviewKeyDownEventArgs e);
        public new event PreviewKeyDownDelegate PreviewKeyDown;

        /// <summary>
        /// e.Node.Text is the full path of the folder whose check changed.
        /// </summary>
        public delegate void AfterCheckEventDelegate(object sender, TreeViewEventArgs e);
        public new event AfterCheckEventDelegate AfterCheck;

        private static readonly StringComparison PathComparison =
            Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

        public ExplorerTreeView()
        {
            this.CheckBoxes = true;
            this.HideSelection = false;

            string[] roots = Path.DirectorySeparatorChar == '\\'
                ? Directory.GetLogicalDrives()
                : new string[] { "/" };
            foreach (string root in roots)
            {
                this.Nodes.Add(CreateNode(root, root));
            }
        }

        /// <summary>
        /// The full paths of the checked folders, or null when none is checked.
        /// </summary>
        public string[] CheckedNodeList()
        {
            List<string> paths = new List<string>();
            foreach (TreeNode node in AllNodes(this.Nodes))
            {
                if (node.Checked)
                    paths.Add((string)node.Tag);
            }
            return paths.Count > 0 ? paths.ToArray() : null;
        }

        /// <summary>
        /// Checks each folder that can be found, expanding the tree down to it.
        /// </summary>
        public void CheckDirectories(string[] paths)
        {
            foreach (string path in paths)
            {
                TreeNode node = FindNode(path);
                if (node != null)
                {
                    node.EnsureVisible();
                    node.Checked = true;
                }
            }
        }

        public void UncheckDirectories()
        {
            foreach (TreeNode node in AllNodes(this.Nodes))
            {
                if (node.Checked)
                    node.Checked = false;
            }
        }

        /// <summary>
        /// Expands the tree down to the folder and selects it; false when there is no such folder.
        /// Selecting the folder already selected raises AfterSelect again.
        /// </summary>
        public bool ChangeDirectory(string path)
        {
            TreeNode node = FindNode(path);
            if (node == null)
                return false;

            if (this.SelectedNode == node)
                RaiseAfterSelect(node, TreeViewAction.Unknown);
            else
                this.SelectedNode = node;
            node.EnsureVisible();
            return true;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            LoadChildren(e.Node);
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            RaiseAfterSelect(e.Node, e.Action);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (AfterCheck != null)
                AfterCheck(this, new TreeViewEventArgs(new TreeNode((string)e.Node.Tag), e.Action));
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (PreviewKeyDown != null)
                PreviewKeyDown(this, e);
        }

        private void RaiseAfterSelect(TreeNode node, TreeViewAction action)
        {
            if (AfterSelect != null && node != null)
                AfterSelect(this, new TreeViewEventArgs(new TreeNode((string)node.Tag), action));
        }

        /// <summary>
        /// A folder node's Tag is its full path. A folder with subfolders gets one placeholder
        /// child (Tag null) so that it can be expanded before they are read.
        /// </summary>
        private static TreeNode CreateNode(string text, string path)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = path;
            if (HasSubdirectories(path))
                node.Nodes.Add(new TreeNode(""));
            return node;
        }

        private static bool HasSubdirectories(string path)
        {
            try
            {
                using (IEnumerator<string> e = Directory.EnumerateDirectories(path).GetEnumerator())
                    return e.MoveNext();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the placeholder of a node not yet expanded with its subfolders.
        /// </summary>
        private static void LoadChildren(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                return;
            node.Nodes.Clear();

            DirectoryInfo[] dirs;
            try
            {
                dirs = new DirectoryInfo((string)node.Tag).GetDirectories();
            }
            catch (Exception)
            {
                return;
            }
            Array.Sort(dirs, (a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
            foreach (DirectoryInfo dir in dirs)
            {
                node.Nodes.Add(CreateNode(dir.Name, dir.FullName));
            }
        }

        /// <summary>
        /// The node of an existing folder, its ancestors' subfolders read on the way; null when
        /// the folder does not exist or is not under one of the roots.
        /// </summary>
        private TreeNode FindNode(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            if (Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(path))
                return null;

            DirectoryInfo dir = new DirectoryInfo(path);
            Stack<string> names = new Stack<string>();
            while (dir.Parent != null)
            {
                names.Push(dir.Name);
                dir = dir.Parent;
            }

            TreeNode node = FindChild(this.Nodes, dir.FullName);
            while (node != null && names.Count > 0)
            {
                LoadChildren(node);
                node = FindChild(node.Nodes, Path.Combine((string)node.Tag, names.Pop()));
            }
            return node;
        }

        private static TreeNode FindChild(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null && string.Equals((string)node.Tag, path, PathComparison))
                    return node;
            }
            return null;
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }
    }
}
