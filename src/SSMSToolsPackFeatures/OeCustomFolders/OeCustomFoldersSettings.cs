namespace SSMSToolsPackFeatures.OeCustomFolders;

using System.Configuration;

/// <summary>
/// Whether the Object Explorer shows custom folders, and the folder groups as one XML document: one
/// element per group, named after the Object Explorer node it belongs to.
/// </summary>
internal sealed class OeCustomFoldersSettings : AddinSettingsBase
{
    private static OeCustomFoldersSettings defaultInstance = (OeCustomFoldersSettings)Synchronized(new OeCustomFoldersSettings());

    public static OeCustomFoldersSettings GetDefaultInstance()
    {
        return defaultInstance;
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool Enabled
    {
        get => (bool)this["Enabled"];
        set => this["Enabled"] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("<CustomFolders />")]
    public string CustomFolders
    {
        get => (string)this["CustomFolders"];
        set => this["CustomFolders"] = value;
    }
}

/// <summary>What a folder condition compares: the object's name (without its schema) or its schema.</summary>
internal enum ConditionTypeEnum
{
    NameStartsWith,
    NameContains,
    NameEndsWith,
    Schema,
    // The schema and a part of the name, as the Object Explorer shows them ("schema.name").
    DisplaySearch
}
