namespace SSMSToolsPackFeatures.Regions
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class DebugReleaseAndRegionSettings : AddinSettingsBase
    {
        #region Public Methods and Operators

        public static DebugReleaseAndRegionSettings GetInstance()
        {
            return defaultInstance;
        }

        #endregion
        // ReSharper disable RedundantNameQualifier

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get => ((bool)(this["Enabled"]));
            set => this["Enabled"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DebugSectionCommented
        {
            get => ((bool)(this["DebugSectionCommented"]));
            set => this["DebugSectionCommented"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RegionsEnabled
        {
            get => ((bool)(this["RegionsEnabled"]));
            set => this["RegionsEnabled"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ctrl+K, Ctrl+D")]
        public string AddSectionShortCut
        {
            get => ((string)(this["AddSectionShortCut"]));
            set => this["AddSectionShortCut"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ctrl+K, Ctrl+M")]
        public string CreateRegionShortCut
        {
            get => ((string)(this["CreateRegionShortCut"]));
            set => this["CreateRegionShortCut"] = value;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ctrl+K, Ctrl+J")]
        public string ParseRegionsShortCut
        {
            get => ((string)(this["ParseRegionsShortCut"]));
            set => this["ParseRegionsShortCut"] = value;
        }
        // ReSharper restore RedundantNameQualifier
        #region Static Fields

        private static DebugReleaseAndRegionSettings defaultInstance = ((DebugReleaseAndRegionSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DebugReleaseAndRegionSettings())));

        #endregion
    }
}
