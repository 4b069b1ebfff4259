#pragma warning disable 1591

namespace SSMSToolsPackFeatures.SqlEPA {
    
    
    /// <summary>
    ///    Strongly-typed and grouped application settings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class EPACustomSettings : AddinSettingsBase {
        
        private static EPACustomSettings defaultInstance = ((EPACustomSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new EPACustomSettings())));

        public static EPACustomSettings GetDefault() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this[ResourceStrings.GetString(11370)]));
            }
            set {
                this[ResourceStrings.GetString(11370)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int SliderStartingPercentage {
            get {
                return ((int)(this[ResourceStrings.GetString(11418)]));
            }
            set {
                this[ResourceStrings.GetString(11418)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int MaxNumberOfPlanOperators {
            get {
                return ((int)(this[ResourceStrings.GetString(11432)]));
            }
            set {
                this[ResourceStrings.GetString(11432)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int MaxRowsForSort {
            get {
                return ((int)(this[ResourceStrings.GetString(11494)]));
            }
            set {
                this[ResourceStrings.GetString(11494)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int MaxCompileMemory {
            get {
                return ((int)(this[ResourceStrings.GetString(11544)]));
            }
            set {
                this[ResourceStrings.GetString(11544)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int DiffBetweenActualAndEstimatedForAnyOperator {
            get {
                return ((int)(this[ResourceStrings.GetString(11558)]));
            }
            set {
                this[ResourceStrings.GetString(11558)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int DiffBetweenActualAndEstimatedForSortOperator {
            get {
                return ((int)(this[ResourceStrings.GetString(11678)]));
            }
            set {
                this[ResourceStrings.GetString(11678)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int DefaultOperatorComparisonPropertyIndex {
            get {
                return ((int)(this[ResourceStrings.GetString(11764)]));
            }
            set {
                this[ResourceStrings.GetString(11764)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int HighNumberOfRows {
            get {
                return ((int)(this[ResourceStrings.GetString(11814)]));
            }
            set {
                this[ResourceStrings.GetString(11814)] = value;
            }
        }
    }
}
