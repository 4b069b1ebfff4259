using PostSharp.Patterns.Diagnostics;

[OAAspect]
internal sealed class FolderNode : ExplorerNode, IFolderNode
{
	private ScriptFolder folder;

	[Log]
	public FolderNode()
	{
	}

	[Log]
	public FolderNode(ScriptFolder folder)
		: base(folder.GetTitle())
	{
		SetFolder(folder);
		ToolTipText = GetFolder().GetItemNames();
		// The icon key is the key prefix followed by the folder's icon number, so each folder
		// shows the icon stored under its number.
		ImageKey = CustomFoldersPanel.IconKeyPrefix + GetFolder().GetIconNumber().ToString();
		SelectedImageKey = CustomFoldersPanel.IconKeyPrefix + GetFolder().GetIconNumber().ToString();
	}

	[Log]
	public ScriptFolder GetFolder()
	{
		return folder;
	}

	[Log]
	private void SetFolder(ScriptFolder value)
	{
		folder = value;
	}
}
