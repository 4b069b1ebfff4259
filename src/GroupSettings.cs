/// <summary>
/// Group links these settings to their ServerGroup.
/// </summary>
internal sealed class GroupSettings
{
  public string Name;
  public string Description;
  public bool IsExpanded;
  public ServerGroup Group;
  public int SortOrder;
  public bool IsDefault;
  public bool IsHidden;
}
