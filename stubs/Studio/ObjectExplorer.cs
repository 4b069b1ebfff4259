// Stand-in for the management studio's Object Explorer (the studio is not available here): a tree
// of servers, their databases and the databases' objects, at the left of the query tabs, filled
// from a small text file (--explorer FILE) or by a test.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Studio
{
    public partial class StudioHost
    {
        private TreeView objectExplorerTree;

        /// <summary>The tree, put in the main window when first asked for.</summary>
        public TreeView ObjectExplorerTree
        {
            get
            {
                if (objectExplorerTree == null)
                {
                    objectExplorerTree = new TreeView { Dock = DockStyle.Left, Width = 240, HideSelection = false };
                    // Mono leaves rows unpainted when nodes are added while a node expands: paint it all again after.
                    objectExplorerTree.AfterExpand += (s, e) => objectExplorerTree.BeginInvoke(new MethodInvoker(objectExplorerTree.Invalidate));
                    MainForm.Controls.Add(objectExplorerTree);
                    MainForm.Controls.SetChildIndex(objectExplorerTree, 1); // docked after the bars, before the tabs fill the rest
                }
                return objectExplorerTree;
            }
        }

        /// <summary>Fills the tree from lines of names, indented two spaces a level: a server, its databases, their
        /// objects as "schema.name". A node's context is its path of names.</summary>
        public void LoadObjectExplorer(IEnumerable<string> lines)
        {
            var path = new List<HierarchyTreeNode>();
            foreach (var line in lines.Where(l => l.Trim() != ""))
            {
                int level = (line.Length - line.TrimStart().Length) / 2;
                path.RemoveRange(level, path.Count - level);
                var node = new HierarchyTreeNode(line.Trim(), string.Join("/", path.Select(n => n.Name).Concat(new[] { line.Trim() })));
                (level == 0 ? ObjectExplorerTree.Nodes : path[level - 1].Nodes).Add(node);
                path.Add(node);
            }
        }
    }
}
