/// <summary>Marks the folder nodes among the explorer nodes: a folder counts the items under it in place of itself.</summary>
internal interface IFolderNode
{
}
