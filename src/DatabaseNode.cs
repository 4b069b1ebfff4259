using PostSharp.Patterns.Diagnostics;

[OAAspect]
internal sealed class DatabaseNode : ExplorerNode, IDatabaseNode
{
	private ScriptFolder folder;

	[Log]
	public DatabaseNode()
	{
	}

	[Log]
	public DatabaseNode(ScriptFolder folder)
		: base(folder.GetTitle())
	{
		SetFolder(folder);
		ToolTipText = RefreshText().GetItemNames();
		// The icon key is the panel key followed by the folder's item count, so the icon changes
		// with the count.
		ImageKey = CustomFoldersPanel.SelectedFolderKey + RefreshText().GetCount().ToString();
		SelectedImageKey = CustomFoldersPanel.SelectedFolderKey + RefreshText().GetCount().ToString();
	}

	[Log]
	public new ScriptFolder RefreshText()
	{
		return folder;
	}

	[Log]
	private void SetFolder(ScriptFolder value)
	{
		folder = value;
	}
}
