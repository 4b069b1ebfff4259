namespace SSMSToolsPackFeatures.NewQueryTemplate
{
    using System.CodeDom.Compiler;
    using System.Configuration;


    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class NewQueryTemplateSettings : AddinSettingsBase
    {
        public static NewQueryTemplateSettings GetInstance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CaretColumn
        {
            get
            {
                return (int)this["CaretColumn"];
            }
            set
            {
                this["CaretColumn"] = value;
            }
        }

        [UserScopedSetting]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int CaretLine
        {
            get
            {
                return (int)this["CaretLine"];
            }
            set
            {
                this["CaretLine"] = value;
            }
        }

        [UserScopedSetting]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get
            {
                return (bool)this["Enabled"];
            }
            set
            {
                this["Enabled"] = value;
            }
        }

        [UserScopedSetting]
        [global::System.Configuration.DefaultSettingValueAttribute("BEGIN TRAN\r\n\r\n\r\n\r\nROLLBACK")]
        public string NewQueryTemplate
        {
            get
            {
                return (string)this["NewQueryTemplate"];
            }
            set
            {
                this["NewQueryTemplate"] = value;
            }
        }

        public NewQueryTemplateSettings()
        {
        }

        private static NewQueryTemplateSettings defaultInstance = (NewQueryTemplateSettings)ApplicationSettingsBase.Synchronized(new NewQueryTemplateSettings());
    }
}
