namespace SSMSToolsPackFeatures.WindowColoring
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>The colouring rules, one entry per rule at the same index in each list.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class WindowColoringSettings : global::System.Configuration.ApplicationSettingsBase
    {
        private const string EmptyList = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />";

        private static WindowColoringSettings defaultInstance = ((WindowColoringSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WindowColoringSettings())));

        public static WindowColoringSettings a()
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
        [global::System.Configuration.DefaultSettingValueAttribute(EmptyList)]
        public StringCollection ServerName {
            get {
                return ((StringCollection)(this["ServerName"]));
            }
            set {
                this["ServerName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(EmptyList)]
        public StringCollection StripIsRegex {
            get {
                return ((StringCollection)(this["StripIsRegex"]));
            }
            set {
                this["StripIsRegex"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(EmptyList)]
        public StringCollection ColoringEnabled {
            get {
                return ((StringCollection)(this["ColoringEnabled"]));
            }
            set {
                this["ColoringEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(EmptyList)]
        public StringCollection StripColor {
            get {
                return ((StringCollection)(this["StripColor"]));
            }
            set {
                this["StripColor"] = value;
            }
        }
    }
}
