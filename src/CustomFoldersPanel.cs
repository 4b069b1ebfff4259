/*
 * Shows user-defined custom folders in the Object Explorer tree, built from an XML string kept in
 * the shared custom-folder settings. A menu button opens an add dialog, and the tree's edit path
 * opens an editor for the selected node. When either is confirmed, ReloadFolders parses the XML
 * again into the folders map and hands the distinct icon numbers and the tree to
 * RefreshFolderNodes. Tree node events feed nodes to LoadFolderNodes on the tree's own thread.
 * Nearly every method catches its exceptions, traces them and carries on.
 */
using SSMSToolsPackFeatures.OeCustomFolders;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(false)]
public partial class CustomFoldersPanel : PackageBase
{
    /// <summary>
    /// Folder groups keyed by title, filled only by ReloadFolders, which replaces the whole map
    /// each time it runs.
    /// </summary>
    private Dictionary<string, SettingsGroup> folders;

    public static string IconKeyPrefix = "CUSTOM_FOLDERS";

    /// <summary>
    /// Runs once, before the class is first used, and writes a value into the settings Context; a
    /// failure is only traced, so the class still loads.
    /// </summary>
    static CustomFoldersPanel()
    {
        try
        {
            OeCustomFoldersSettings.GetDefaultInstance().Context[ResourceStrings.GetString(47711)] = "SSMSToolsPack";
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
    }

    /// <summary>
    /// Hands back the same default settings instance that every other method here reads.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            return OeCustomFoldersSettings.GetDefaultInstance();
        }
    }

    /// <summary>
    /// Adds the button only when a menu bar exists; otherwise nothing happens, and errors are only
    /// traced.
    /// </summary>
    internal void AddCustomFolderCommand()
    {
        try
        {
            if (base.Host.Menus.MenuBar != null)
            {
                Microsoft.VisualStudio.CommandBars.CommandBar commandBar = base.Host.Menus.Builder.GetPopup(base.Host.Menus.MenuBar, ResourceStrings.GetString(47798)).CommandBar;
                CommandControl control = base.Host.Menus.Builder.AddCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, ResourceStrings.GetString(47785), "cf", ResourceStrings.GetString(47862), 41, "");
                control.AddToCommandBar(commandBar);
                control.AddClickHandler(new CommandControl.ClickHandler(this.ShowAddFolderDialog));
            }
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
    }

    /// <summary>
    /// Always returns true, whether the dialog is confirmed or cancelled; only OK triggers a
    /// reload.
    /// </summary>
    private bool ShowAddFolderDialog()
    {
        using (AddFolderDialog dialog = new AddFolderDialog())
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.ReloadFolders();
            }
        }
        return true;
    }

    internal static SettingsGroup FindFolderByName(string name)
    {
        try
        {
            // Reads the settings XML on every call and takes the first "ItemNode" element whose
            // title attribute equals name; on a parse failure or no match the result is null.
            XElement groupElement = XDocument.Parse(OeCustomFoldersSettings.GetDefaultInstance().CustomFolders).Root.Elements("ItemNode").Where((XElement element) =>
            {
                // An element without the title attribute yields null, so it matches only when
                // name is null too.
                XAttribute attribute = element.Attribute(ResourceStrings.GetString(49936));
                string title;
                if (attribute == null)
                {
                    title = null;
                }
                else
                {
                    title = attribute.Value;
                }
                return title == name;
            }).FirstOrDefault<XElement>();
            if ((groupElement != null))
            {
                // The matched element is serialized back to a string because SettingsGroup.FromXml
                // takes XML text.
                return SettingsGroup.FromXml(groupElement.ToString());
            }
            return null;
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
        // Reached only after an exception, so a failed parse and a missing folder both give null.
        return null;
    }

    internal void ReloadFolders()
    {
        try
        {
            // The map is replaced before parsing, so if the XML fails to parse, folders stays
            // empty and the tree is not refreshed.
            this.folders = new Dictionary<string, SettingsGroup>();
            foreach (XElement element in XDocument.Parse(OeCustomFoldersSettings.GetDefaultInstance().CustomFolders).Root.Elements("ItemNode"))
            {
                SettingsGroup group = SettingsGroup.FromXml(element.ToString());
                // Elements that FromXml turns into null are skipped.
                if (group != null)
                {
                    // The indexer is used instead of Add, so a later group with a duplicate title
                    // overwrites the earlier one instead of throwing.
                    this.folders[group.GetTitle()] = group;
                }
            }
            // Icon numbers are collected across every item of every group and duplicates dropped,
            // so items with icon numbers 2, 2 and 5 give the list [2, 5].
            List<int> iconNumbers = (from folderGroup in this.folders.Values
                              from folder in folderGroup.GetItems()
                              select folder.GetIconNumber()).Distinct<int>().ToList<int>();
            TreeView tree = base.Host.ObjectExplorer.TreeView;
            RefreshFolderNodes(iconNumbers, tree);
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
    }

    /// <summary>
    /// Returns true only when the item is non-null, has a parent that differs from its own context,
    /// and both share the same Context value; every other case, including an exception, gives
    /// false.
    /// </summary>
    public static bool IsSameContextAsParent(INavigableItem item)
    {
        try
        {
            bool result = false;
            if (item != null)
            {
                if (item.Context.Parent != null)
                {
                    if (item.Context.Parent != item.Context)
                    {
                        result = (item.Context.Context == item.Context.Parent.Context);
                    }
                }
            }
            return result;
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
        return false;
    }

    internal void EditSelectedFolder(string argument)
    {
        try
        {
            // When the feature is disabled, a message box is shown instead of the editor.
            if (OeCustomFoldersSettings.GetDefaultInstance().Enabled)
            {
                TreeNode selectedNode = base.Host.ObjectExplorer.TreeView.SelectedNode;
                // A null selection returns without any message.
                if (selectedNode != null)
                {
                    using (FolderEditorForm editor = new FolderEditorForm(base.Host, "Edit", selectedNode))
                    {
                        if (editor.ShowDialog() == DialogResult.OK)
                        {
                            // After a reload, the node's non-public BFCN method is invoked through
                            // reflection if the node's type has one; otherwise this step is
                            // skipped.
                            this.ReloadFolders();
                            var methodInfo = selectedNode.GetType().GetMethod("BFCN", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            if (methodInfo != null)
                            {
                                methodInfo.Invoke(selectedNode, null);
                            }
                        }
                        // Returns after the editor closes, whatever its result.
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("To create and use custom folders from this menu, please enable the Custom Folders feature using Tools -> Options -> SSMS Tools Pack -> Custom Folders.", "This feature is disabled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
    }

    /// <summary>
    /// The event can be raised off the UI thread, so Invoke runs the same work synchronously on the
    /// tree's thread. A sender that is not a TreeView becomes null, and the resulting exception is
    /// traced. A node that is not a HierarchyTreeNode reaches LoadFolderNodes as null.
    /// </summary>
    internal void OnTreeViewNodeEvent(object sender, TreeViewEventArgs e)
    {
        try
        {
            TreeView treeView = sender as TreeView;
            if (treeView.InvokeRequired)
            {
                treeView.Invoke(new MethodInvoker(
                    delegate
                    {
                        HierarchyTreeNode node = e.Node as HierarchyTreeNode;
                        this.LoadFolderNodes(node);
                        treeView.Refresh();
                    }
                    )
                    );
            }
            else
            {
                HierarchyTreeNode node = e.Node as HierarchyTreeNode;
                this.LoadFolderNodes(node);
                treeView.Refresh();
            }
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
    }

    /// <summary>
    /// Wraps AppendFolderNodeWithText, giving the new node "LOADING..." as placeholder text; errors
    /// are only traced.
    /// </summary>
    internal static void AppendFolderNode(TreeNode parentNode, List<TreeNode> nodes, SettingsGroup group)
    {
        try
        {
            AppendFolderNodeWithText(parentNode, nodes, group, "LOADING...");
        }
        catch (Exception ex)
        {
            ex.TraceException();
        }
    }
}
