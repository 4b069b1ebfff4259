namespace SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

using System.Collections.Specialized;
using System.Configuration;

/// <summary>
/// The options of the target dialog (stored as 0/1 flags) and the database groups saved per
/// server, one "server::group::flag::databases" entry each.
/// </summary>
internal sealed class RunScriptOnMultipleTargetsSettings : AddinSettingsBase
{
    private static RunScriptOnMultipleTargetsSettings defaultInstance = (RunScriptOnMultipleTargetsSettings)Synchronized(new RunScriptOnMultipleTargetsSettings());

    public static RunScriptOnMultipleTargetsSettings Instance()
    {
        return defaultInstance;
    }

    [UserScopedSetting]
    [DefaultSettingValue("1")]
    public int AddProgressTracking
    {
        get => (int)this["AddProgressTracking"];
        set => this["AddProgressTracking"] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("0")]
    public int ShowSystemDbs
    {
        get => (int)this["ShowSystemDbs"];
        set => this["ShowSystemDbs"] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("0")]
    public int ScriptInNewWindowForEveryDb
    {
        get => (int)this["ScriptInNewWindowForEveryDb"];
        set => this["ScriptInNewWindowForEveryDb"] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("0")]
    public int ExecuteScriptOption
    {
        get => (int)this["ExecuteScriptOption"];
        set => this["ExecuteScriptOption"] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool AddUseDbName
    {
        get => (bool)this["AddUseDbName"];
        set => this["AddUseDbName"] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
    public StringCollection DBSaves
    {
        get => (StringCollection)this["DBSaves"];
        set => this["DBSaves"] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("")]
    public string LastSelectedGroup
    {
        get => (string)this["LastSelectedGroup"];
        set => this["LastSelectedGroup"] = value;
    }
}
