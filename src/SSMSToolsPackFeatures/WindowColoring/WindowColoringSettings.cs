namespace SSMSToolsPackFeatures.WindowColoring
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// The colouring rules, one entry per rule at the same index in each list: the server name or
    /// pattern (optionally with a database after the separator), whether it is a regular
    /// expression, whether it is on, the strip side (a DockStyle value), the strip colour (ARGB) and
    /// the custom caption with its colour (ARGB).
    /// </summary>
    internal sealed class WindowColoringSettings : AddinSettingsBase
    {
        private const string EmptyList = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />";

        private static WindowColoringSettings defaultInstance = (WindowColoringSettings)Synchronized(new WindowColoringSettings());

        public static WindowColoringSettings Default()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Enabled
        {
            get { return (bool)this["Enabled"]; }
            set { this["Enabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowExecAnimationOnTab
        {
            get { return (bool)this["ShowExecAnimationOnTab"]; }
            set { this["ShowExecAnimationOnTab"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(EmptyList)]
        public StringCollection ServerName
        {
            get { return (StringCollection)this["ServerName"]; }
            set { this["ServerName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(EmptyList)]
        public StringCollection StripIsRegex
        {
            get { return (StringCollection)this["StripIsRegex"]; }
            set { this["StripIsRegex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(EmptyList)]
        public StringCollection ColoringEnabled
        {
            get { return (StringCollection)this["ColoringEnabled"]; }
            set { this["ColoringEnabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(EmptyList)]
        public StringCollection StripDock
        {
            get { return (StringCollection)this["StripDock"]; }
            set { this["StripDock"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(EmptyList)]
        public StringCollection StripColor
        {
            get { return (StringCollection)this["StripColor"]; }
            set { this["StripColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(EmptyList)]
        public StringCollection CustomText
        {
            get { return (StringCollection)this["CustomText"]; }
            set { this["CustomText"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(EmptyList)]
        public StringCollection CustomTextColor
        {
            get { return (StringCollection)this["CustomTextColor"]; }
            set { this["CustomTextColor"] = value; }
        }
    }
}
