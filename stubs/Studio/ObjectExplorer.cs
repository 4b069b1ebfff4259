// Stand-in for the management studio's Object Explorer (the studio is not available here): the
// tree of servers, their databases and the databases' objects, filled from a small text file
// (--explorer FILE) or by a test.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Studio
{
    public partial class StudioHost
    {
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
