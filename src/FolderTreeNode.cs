/*
 * Wraps a navigable item as an explorer node, recording whether it starts expanded and which
 * settings group holds it.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

[OAAspect]
internal sealed class FolderTreeNode : ExplorerNode {
	#region Ctor

	public FolderTreeNode() {
	}

	public FolderTreeNode( string caption, INavigableItem node ) 
		: base( caption ) {
		// Expansion is set at construction from whether the item shares its parent's context;
		// subclasses can change it through SetExpanded.
		SetExpanded( CustomFoldersPanel.IsSameContextAsParent( node ) );
		SetNode( node );
	}

	public FolderTreeNode( string caption, INavigableItem node, SettingsGroup parentFolder ) 
		: this( caption, node ) {
		m_ParentFolder = parentFolder;
	}
	#endregion

	#region Fields

	private SettingsGroup m_ParentFolder;
	private bool m_Expanded;
	private INavigableItem m_Node;

	#endregion

	#region Methods

	public bool GetExpanded() {
		return m_Expanded;
	}

	protected void SetExpanded( bool expanded ) {
		m_Expanded = expanded;
	}

	public INavigableItem GetNode() {
		return m_Node;
	}

	private void SetNode( INavigableItem node ) {
		m_Node = node;
	}

	public SettingsGroup GetParentFolder() {
		// A null parent, as left by the one- and two-argument constructors, falls back to the
		// shared SettingsGroup.Instance.
		return ( m_ParentFolder == null ? SettingsGroup.Instance : m_ParentFolder );
	}

	public void SetParentFolder( SettingsGroup parentFolder ) {
		m_ParentFolder = parentFolder;
	}

	#endregion

}
