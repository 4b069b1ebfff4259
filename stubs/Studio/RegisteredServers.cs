// Stand-in for the management studio's Registered Servers window: a panel at the left of the main
// window that lists server groups and their servers, with the group context menu ("Server Group
// Context") the add-in adds its commands to. The selected group is handed out as a
// UIConnectionGroupInfo, one connection per server. The panel shows once a group is added
// (AddServerGroup, or --group "Name:server1,server2" on the command line).
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Studio
{
    public partial class StudioHost
    {
        private TreeView registeredServers;

        public UIConnectionGroupInfo SelectedServerGroup => registeredServers.SelectedNode?.Tag as UIConnectionGroupInfo;

        private void AddRegisteredServersWindow()
        {
            registeredServers = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            var panel = new Panel { Dock = DockStyle.Left, Width = 200, Visible = false };
            panel.Controls.Add(registeredServers);
            panel.Controls.Add(new Label { Text = "Registered Servers", Dock = DockStyle.Top });
            MainForm.Controls.Add(panel);
            MainForm.Controls.SetChildIndex(panel, 1);
            AddBar("Server Group Context", contextMenus["Server Group Context"] = new ContextMenuStrip());
            registeredServers.Enter += (s, e) => EventsObject.RaiseWindowActivated(RegisteredServersWindow, ActiveQueryWindow);
            registeredServers.NodeMouseClick += (s, e) =>
            {
                registeredServers.SelectedNode = e.Node;
                if (e.Button == MouseButtons.Right && e.Node.Tag is UIConnectionGroupInfo) ContextMenu("Server Group Context").Show(registeredServers, e.Location);
            };
        }

        /// <summary>Adds a group with a server of each name, on a copy of the current connection, and selects it.</summary>
        public UIConnectionGroupInfo AddServerGroup(string name, params string[] serverNames)
        {
            var group = new UIConnectionGroupInfo { Name = name };
            var node = registeredServers.Nodes.Add(name);
            node.Tag = group;
            foreach (var serverName in serverNames)
            {
                var server = CurrentConnection?.Copy() ?? lastConnection?.Copy() ?? new UIConnectionInfo();
                server.ServerName = server.DisplayName = serverName;
                group.Add(server);
                node.Nodes.Add(serverName).Tag = server;
            }
            node.Expand();
            registeredServers.SelectedNode = node;
            registeredServers.Parent.Visible = true;
            return group;
        }
    }
}
