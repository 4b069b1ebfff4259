// Stand-in for the management studio's Object Explorer node types (the studio is not available
// here): the node interfaces the add-in implements or reads, and the tree node of the studio's
// Object Explorer, which is a navigable item.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    /// <summary>A tree node that shows its own icons.</summary>
    public interface INodeWithIcon
    {
        Icon Icon { get; }
        Icon SelectedIcon { get; }
        int State { get; }
    }

    /// <summary>An Object Explorer item: its name as the tree shows it ("dbo.Orders") and where it sits.</summary>
    public interface INavigableItem
    {
        string Name { get; }
        INodeInformation Context { get; }
    }

    /// <summary>The item's place: the item above it and its context path (a folder node shares its parent's).</summary>
    public interface INodeInformation
    {
        INodeInformation Parent { get; }
        string Context { get; }
    }

    /// <summary>A node of the Object Explorer tree: a server, a database or an object in it.</summary>
    public class HierarchyTreeNode : TreeNode, INavigableItem, INodeInformation
    {
        private readonly string context;

        /// <summary>A node whose context is its path from its server node, e.g. "srv1/Databases/Sales".</summary>
        public HierarchyTreeNode(string text)
            : this(text, null)
        {
        }

        public HierarchyTreeNode(string name, string context)
            : base(name)
        {
            Name = name;
            this.context = context;
        }

        public INodeInformation Context => this;
        public override object Clone() => new HierarchyTreeNode(Name, context) { Text = Text };
        INodeInformation INodeInformation.Parent => Parent as HierarchyTreeNode;
        string INodeInformation.Context => context ?? (Parent is HierarchyTreeNode parent ? ((INodeInformation)parent).Context + "/" + Text : Text);
    }
}
