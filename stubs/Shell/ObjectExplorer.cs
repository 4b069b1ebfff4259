// Stand-in for the management studio's Object Explorer node types (the studio is not available
// here): the node interfaces the add-in implements or reads.
using System.Drawing;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    /// <summary>A tree node that shows its own icons.</summary>
    public interface INodeWithIcon
    {
        Icon Icon { get; }
        Icon SelectedIcon { get; }
        int State { get; }
    }
}
