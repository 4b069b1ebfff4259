// Stand-in for the management studio's Object Explorer node types (the studio is not available
// here): the tree node of Object Explorer, which is a navigable item whose context knows its
// parent's context and its path, and the node interface the add-in implements for its own icons.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INavigableItem
    {
        INodeInformation Context { get; }
    }

    public interface INodeInformation
    {
        /// <summary>The context of the parent node; null for a server node.</summary>
        INodeInformation Parent { get; }

        /// <summary>The node's path from its server node, e.g. "srv1/Databases/Sales/Tables/dbo.Orders".</summary>
        string Context { get; }
    }

    /// <summary>A node of the Object Explorer tree; its context is itself.</summary>
    public class HierarchyTreeNode : TreeNode, INavigableItem, INodeInformation
    {
        public HierarchyTreeNode(string text) : base(text) { }

        public INodeInformation Context => this;
        INodeInformation INodeInformation.Parent => Parent as HierarchyTreeNode;
        string INodeInformation.Context => Parent is HierarchyTreeNode parent ? ((INodeInformation)parent).Context + "/" + Text : Text;
    }

    /// <summary>A tree node that shows its own icons.</summary>
    public interface INodeWithIcon
    {
        Icon Icon { get; }
        Icon SelectedIcon { get; }
        int State { get; }
    }
}
