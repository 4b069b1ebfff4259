namespace SSMSToolsPackFeatures.GridDataOperations {
    internal sealed partial class GridDataOperationsSettings : AddinSettingsBase {
        
        private static GridDataOperationsSettings defaultInstance = ((GridDataOperationsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new GridDataOperationsSettings())));
        
        public static GridDataOperationsSettings Default {
            get {
                return defaultInstance;
            }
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
        
        /// <summary>The decimals of the numbers the statistics show; -1 shows them as they are.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public short NumberOfDecimalPlaces {
            get {
                return ((short)(this["NumberOfDecimalPlaces"]));
            }
            set {
                this["NumberOfDecimalPlaces"] = value;
            }
        }
    }
}
