/// <summary>
/// Group links these settings to their ServerGroup.
/// </summary>
internal sealed class GroupSettings
{
  public string Name;
  public string Description;
  public bool IsExpanded;
  public ServerGroup Group;
  public ObjectTypes ObjectTypeFilter;
  public bool IsDefault;
  public bool IsHidden;
}

/// <summary>
/// The object types as flags, with the bits of the search options (tables 1 up to indexes 32); the
/// type codes GetObjectType gives are tested against them.
/// </summary>
[System.Flags]
internal enum ObjectTypes
{
  Tables = 1,
  Views = 2,
  StoredProcedures = 4,
  Functions = 8,
  Triggers = 16,
  Indexes = 32
}
