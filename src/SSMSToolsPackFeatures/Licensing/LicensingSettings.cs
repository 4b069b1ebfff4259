namespace SSMSToolsPackFeatures.Licensing;

using System.CodeDom.Compiler;
using System.Configuration;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
internal sealed class LicensingSettings : AddinSettingsBase
{
    private static LicensingSettings defaultInstance = (LicensingSettings)Synchronized(new LicensingSettings());

    public static LicensingSettings Instance()
    {
        return defaultInstance;
    }

    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool ShowAtStartup
    {
        get => (bool)this[ResourceStrings.GetString(54822)];
        set => this[ResourceStrings.GetString(54824)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("0")]
    public long LicenseExpiredLastShown
    {
        get => (long)this[ResourceStrings.GetString(54874)];
        set => this[ResourceStrings.GetString(54898)] = value;
    }
}
