namespace SSMSToolsPackFeatures.RunCustomScript
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// The saved custom scripts: parallel lists of their names, SQL, whether they run once opened,
    /// whether they need a selection, their node and their position in the menu.
    /// </summary>
    internal sealed class RunCustomScriptSettings : AddinSettingsBase
    {
        public static RunCustomScriptSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Enabled
        {
            get { return (bool)this["Enabled"]; }
            set { this["Enabled"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection ScriptNames
        {
            get { return (StringCollection)this["ScriptNames"]; }
            set { this["ScriptNames"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection ScriptSQL
        {
            get { return (StringCollection)this["ScriptSQL"]; }
            set { this["ScriptSQL"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection RunScript
        {
            get { return (StringCollection)this["RunScript"]; }
            set { this["RunScript"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection External
        {
            get { return (StringCollection)this["External"]; }
            set { this["External"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection ScriptNodes
        {
            get { return (StringCollection)this["ScriptNodes"]; }
            set { this["ScriptNodes"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection ScriptPosition
        {
            get { return (StringCollection)this["ScriptPosition"]; }
            set { this["ScriptPosition"] = value; }
        }

        private static RunCustomScriptSettings defaultInstance = (RunCustomScriptSettings)Synchronized(new RunCustomScriptSettings());
    }
}
