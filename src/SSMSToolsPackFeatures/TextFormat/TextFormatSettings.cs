namespace SSMSToolsPackFeatures.TextFormat
{
    using System.Configuration;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class TextFormatSettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static TextFormatSettings defaultInstance = ((TextFormatSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new TextFormatSettings())));

        public static TextFormatSettings a()
        {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this["Enabled"]));
            }
            set {
                this["Enabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FormatDatabaseObjects {
            get {
                return ((bool)(this["FormatDatabaseObjects"]));
            }
            set {
                this["FormatDatabaseObjects"] = value;
            }
        }
    }
}
