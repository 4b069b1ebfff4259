namespace SSMSToolsPackFeatures.ReplacementTexts
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// The saved replacement texts: three parallel lists, the keys, their values and whether each
    /// value is SQL to run on the connection.
    /// </summary>
    internal sealed class GlobalReplacementTextsSettings : AddinSettingsBase
    {
        public static GlobalReplacementTextsSettings Instance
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
        public StringCollection ReplacementKeys
        {
            get { return (StringCollection)this["ReplacementKeys"]; }
            set { this["ReplacementKeys"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection ReplacementValues
        {
            get { return (StringCollection)this["ReplacementValues"]; }
            set { this["ReplacementValues"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString />")]
        public StringCollection ReplacementValueIsSQL
        {
            get { return (StringCollection)this["ReplacementValueIsSQL"]; }
            set { this["ReplacementValueIsSQL"] = value; }
        }

        private static GlobalReplacementTextsSettings defaultInstance = (GlobalReplacementTextsSettings)Synchronized(new GlobalReplacementTextsSettings());
    }
}
