using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;
using SSMSToolsPackFeatures.Properties;

public partial class CustomFoldersPanel
{
    /// <summary>
    /// Gives the tree an image under the key of each folder icon in use, then lays the folders out
    /// again under every expanded node.
    /// </summary>
    private void RefreshFolderNodes(List<int> icons, TreeView tree)
    {
        foreach (int icon in icons)
        {
            if (tree.ImageList != null && !tree.ImageList.Images.ContainsKey(IconKeyPrefix + icon))
            {
                tree.ImageList.Images.Add(IconKeyPrefix + icon, Resources.GetFolderImage());
            }
        }
        foreach (HierarchyTreeNode node in ExpandedNodes(tree.Nodes))
        {
            this.LoadFolderNodes(node);
        }
    }

    private static List<HierarchyTreeNode> ExpandedNodes(TreeNodeCollection nodes)
    {
        return nodes.OfType<HierarchyTreeNode>().Where(n => n.IsExpanded).SelectMany(n => new[] { n }.Concat(ExpandedNodes(n.Nodes))).ToList();
    }

    /// <summary>
    /// Lays the folders of the group named after the node over the node's items, while the feature
    /// is on. Folder nodes are no Object Explorer items and have no group.
    /// </summary>
    private void LoadFolderNodes(HierarchyTreeNode node)
    {
        SettingsGroup group;
        if (node != null && this.folders != null && OeCustomFoldersSettings.GetDefaultInstance().Enabled && this.folders.TryGetValue(node.Text, out group))
        {
            AppendFolderNode(node, node.Nodes.OfType<HierarchyTreeNode>().ToList<TreeNode>(), group);
        }
    }

    /// <summary>
    /// Replaces the folder nodes under the parent with one per folder of the group, in the group's
    /// order, each holding copies of the nodes whose items match it, so that an item shows in every
    /// folder it matches. A folder is labelled with its count once filled and opened when its
    /// expand flag is set. A disabled group shows no folders.
    /// </summary>
    internal static void AppendFolderNodeWithText(TreeNode parentNode, List<TreeNode> nodes, SettingsGroup group, string text)
    {
        foreach (TreeNode folderNode in parentNode.Nodes.Cast<TreeNode>().Where(n => n is IFolderNode).ToList())
        {
            folderNode.Remove();
        }
        if (!group.IsEnabled())
        {
            return;
        }
        group.SortItems();
        int index = 0;
        foreach (ScriptFolder folder in group.GetItems())
        {
            FolderNode folderNode = new FolderNode(folder);
            folderNode.Text = text;
            parentNode.Nodes.Insert(index++, folderNode);
            foreach (TreeNode item in nodes.Where(n => folder.HasMatchingItem((INavigableItem)n)))
            {
                folderNode.Nodes.Add((TreeNode)item.Clone());
            }
            folderNode.RefreshText();
            if (folder.GetExpandFlag() != 0)
            {
                folderNode.Expand();
            }
        }
    }

    /// <summary>Lays the folders out again and selects the one of that label.</summary>
    internal static void AppendFolderNodeAndSelect(TreeNode parentNode, List<TreeNode> nodes, SettingsGroup group, string label)
    {
        AppendFolderNode(parentNode, nodes, group);
        parentNode.TreeView.SelectedNode = parentNode.Nodes.OfType<FolderNode>().FirstOrDefault(n => n.GetFolder().GetLabel() == label);
    }
}
