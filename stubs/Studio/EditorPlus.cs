// Stand-in for the parts of the management studio the Editor+ commands reach (the studio is not
// available here): the query windows' controls, frames and connections, the database of the
// active window, the reconnect of its connection (to the default database, master), and the
// Object Explorer tree: a node per connected server, and under its "Databases" node the
// databases, folders and objects of ObjectExplorer.txt (two spaces of indent per level).
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Studio
{
    public partial class StudioHost
    {
        public TreeView ObjectExplorerTree { get; private set; }

        /// <summary>The text the last Execute ran.</summary>
        public string ExecutedText { get; private set; }

        public Control GetEditorControl(Document document) => QueryWindows.FirstOrDefault(w => w.Document == document)?.Page;

        public object FindWindowFrame(Window window) => (window as StudioWindow)?.Frame;

        public UIConnectionInfo GetFrameConnection(object frame) => QueryWindows.FirstOrDefault(w => w.Frame == frame)?.Connection;

        public void SelectDatabase(string database)
        {
            var w = ActiveQueryWindow;
            if (w == null) return;
            w.Connection.AdvancedOptions["DATABASE"] = database;
            w.UpdateCaption();
        }

        /// <summary>The connection of the active window drops and is opened again, on the login's default database.</summary>
        private void Reconnect()
        {
            var w = ActiveQueryWindow;
            if (w?.Connection == null) return;
            w.Connection = w.Connection.Copy();
            w.Connection.AdvancedOptions["DATABASE"] = "master";
            w.UpdateCaption();
            StatusLabel.Text = "Reconnected to " + w.Connection.ServerName;
        }

        private void AddObjectExplorer()
        {
            ObjectExplorerTree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
            // Mono leaves rows unpainted when nodes are added while a node expands: paint it all again after.
            ObjectExplorerTree.AfterExpand += (s, e) => ObjectExplorerTree.BeginInvoke(new MethodInvoker(ObjectExplorerTree.Invalidate));
            MainForm.Controls.Add(ObjectExplorerTree);
            MainForm.Controls.SetChildIndex(ObjectExplorerTree, 1);
        }

        /// <summary>The server's node in Object Explorer, with the databases of ObjectExplorer.txt below it.</summary>
        private void AddToObjectExplorer(UIConnectionInfo connection)
        {
            if (ObjectExplorerTree.Nodes.Cast<TreeNode>().Any(n => n.Text == connection.ServerName)) return;
            var server = new HierarchyTreeNode(connection.ServerName);
            var databases = new HierarchyTreeNode("Databases");
            server.Nodes.Add(databases);
            var levels = new TreeNodeCollection[] { databases.Nodes, null, null };
            using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ObjectExplorer.txt")))
                for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    if (line.Trim() == "") continue;
                    int level = (line.Length - line.TrimStart().Length) / 2;
                    var node = new HierarchyTreeNode(line.Trim());
                    levels[level].Add(node);
                    if (level < 2) levels[level + 1] = node.Nodes;
                }
            ObjectExplorerTree.Nodes.Add(server);
        }
    }
}
