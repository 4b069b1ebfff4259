using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;
using SSMSToolsPackFeatures.Properties;

public partial class FolderEditorForm
{
    /// <summary>
    /// Edits the folder group of the Object Explorer node (of the node above it, for a folder node):
    /// the stored group of the node's name, or a new one. The tree shows the node with the group's
    /// folders over its items; the other stored groups are the templates.
    /// </summary>
    public FolderEditorForm(AddinHost host, string caption, TreeNode node)
    {
        InitializeComponent();
        AssignColumnTemplateValues();
        Text = caption;

        TreeNode itemNode = node is IFolderNode ? node.Parent : node;
        SettingsGroup group = CustomFoldersPanel.FindFolderByName(itemNode.Text) ?? new SettingsGroup(itemNode.Text, itemNode.FullPath, true);
        rootNode = new FolderTreeNode(itemNode.Text, itemNode as INavigableItem, group);
        nodesOldOrder = itemNode.Nodes.OfType<HierarchyTreeNode>().ToList<TreeNode>();
        treeView.ImageList = new ImageList();
        treeView.Nodes.Add(rootNode);
        // Ticking the box lays the folders out (Refresh).
        groupEnabledCheckBox.Checked = group.IsEnabled();
        rootNode.Expand();

        templateComboBox.Items.AddRange(XDocument.Parse(OeCustomFoldersSettings.GetDefaultInstance().CustomFolders).Root.Elements("ItemNode")
            .Select(element => SettingsGroup.FromXml(element.ToString())).Where(stored => stored != null && stored.GetTitle() != group.GetTitle())
            .Select(stored => stored.GetTitle()).ToArray());
        treeView.SelectedNode = rootNode;
    }

    /// <summary>
    /// Shows the folder's name, place in the order, expand and enabled flags and icon; null clears
    /// the controls.
    /// </summary>
    private void RefreshControls(ScriptFolder folder)
    {
        subFolderName.Text = folder == null ? "" : folder.GetTitle();
        positionUpDown.Value = folder == null ? 0 : folder.GetPosition();
        expandCheckBox.Checked = folder != null && folder.GetExpandFlag() != 0;
        enabledCheckBox.Checked = folder != null && folder.IsEnabled();
        string key = folder == null ? null : CustomFoldersPanel.IconKeyPrefix + folder.GetIconNumber();
        iconSelector.BackgroundImage = key != null && treeView.ImageList.Images.ContainsKey(key) ? treeView.ImageList.Images[key] : Resources.GetFolderImage();
    }

    /// <summary>
    /// Puts the dragged folder in the place of the folder it is dropped on; the folders are
    /// numbered again in their new order.
    /// </summary>
    private void treeView_DragDrop(object sender, DragEventArgs e)
    {
        FolderNode source = e.Data.GetData(typeof(FolderNode)) as FolderNode;
        FolderNode target = treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y))) as FolderNode;
        if (source == null || target == null || source == target)
        {
            return;
        }

        List<ScriptFolder> order = rootNode.Nodes.OfType<FolderNode>().Select(n => n.GetFolder()).ToList();
        order.Remove(source.GetFolder());
        order.Insert(order.IndexOf(target.GetFolder()), source.GetFolder());
        for (int i = 0; i < order.Count; i++)
        {
            order[i].SetPosition(i);
        }
        CustomFoldersPanel.AppendFolderNode(rootNode, nodesOldOrder, rootNode.GetParentFolder());
    }

    /// <summary>Adds the folders of the stored group chosen as a template to this group.</summary>
    private void templateButton_Click(object sender, EventArgs e)
    {
        SettingsGroup template = CustomFoldersPanel.FindFolderByName(templateComboBox.Text);
        if (template == null)
        {
            return;
        }

        foreach (ScriptFolder folder in template.GetItems())
        {
            rootNode.GetParentFolder().AddItem(folder);
        }
        CustomFoldersPanel.AppendFolderNode(rootNode, nodesOldOrder, rootNode.GetParentFolder());
    }

    /// <summary>Takes an image file as the icon of the current folder, under a number of its own.</summary>
    private void iconSelector_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.bmp;*.png;*.gif;*.ico" })
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                iconSelector.BackgroundImage = Image.FromFile(dialog.FileName);
                currentFolder.SetIconNumber(treeView.ImageList.Images.Count + 1);
            }
        }
    }
}

/// <summary>The folder editor as the add-folder command opens it, for the node selected in the Object Explorer.</summary>
internal sealed class AddFolderDialog : FolderEditorForm
{
    public AddFolderDialog()
        : base(AddinHost.Current, "Add", AddinHost.Current.ObjectExplorer.TreeView.SelectedNode)
    {
    }
}
