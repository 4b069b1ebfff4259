/*
 * Labels a tree node with its display name and a recursive item count. RefreshText calls
 * CountItems, which counts each child implementing IFolderNode by its contents instead of as one
 * item, and relabels each such folder with its own count on the way down.
 */
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal partial class ExplorerNode : TreeNode, INodeWithIcon
{
	private string displayName;

	[Log]
	public ExplorerNode()
	{
	}

	[Log]
	public ExplorerNode(string displayName)
	{
		SetDisplayName(displayName);
		Text = displayName;
	}

	[Log]
	public void RefreshText()
	{
		Text = string.Format(ResourceStrings.GetString(50131), DisplayName(), CountItems(this));
	}

	[Log]
	private int CountItems(ExplorerNode node)
	{
		int total = node.Nodes.Count;
		List<ExplorerNode> folders = (from n in node.Nodes.OfType<ExplorerNode>()
			where n is IFolderNode
			select n).ToList();
		// Folders are swapped for their contents: three children, one of them a folder holding two
		// items, give 3 - 1 + 2 = 4.
		return total - folders.Count + folders.Sum(delegate(ExplorerNode folder)
		{
			int count = CountItems(folder);
			folder.Text = string.Format(ResourceStrings.GetString(50137), folder.DisplayName(), count);
			return count;
		});
	}

	[Log]
	public string DisplayName()
	{
		return displayName;
	}

	[Log]
	private void SetDisplayName(string value)
	{
		displayName = value;
	}

	public Icon Icon
	{
		[Log]
		get
		{
			return null;
		}
	}

	public Icon SelectedIcon
	{
		[Log]
		get
		{
			return null;
		}
	}

	public int State
	{
		[Log]
		get
		{
			return EmbeddedResourceReader.GetIntValue(0);
		}
	}
}
