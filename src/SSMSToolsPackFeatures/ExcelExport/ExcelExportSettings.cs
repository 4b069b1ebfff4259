namespace SSMSToolsPackFeatures.ExcelExport {
    internal sealed partial class ExcelExportSettings : AddinSettingsBase {
        
        private static ExcelExportSettings defaultInstance = ((ExcelExportSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ExcelExportSettings())));
        
        public static ExcelExportSettings Default() {
            return defaultInstance;
        }
        
        /// <summary>The folder the workbooks are written to.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.ComponentModel.EditorAttribute("System.Windows.Forms.Design.FolderNameEditor, System.Design", typeof(global::System.Drawing.Design.UITypeEditor))]
        public string ExportFolder {
            get {
                return ((string)(this["ExportFolder"]));
            }
            set {
                this["ExportFolder"] = value;
            }
        }
        
        /// <summary>A workbook for each grid; else one workbook with a sheet for each grid.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FilePerGrid {
            get {
                return ((bool)(this["FilePerGrid"]));
            }
            set {
                this["FilePerGrid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateExcelTable {
            get {
                return ((bool)(this["CreateExcelTable"]));
            }
            set {
                this["CreateExcelTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReplaceNullWithNullText {
            get {
                return ((bool)(this["ReplaceNullWithNullText"]));
            }
            set {
                this["ReplaceNullWithNullText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExportBinaryData {
            get {
                return ((bool)(this["ExportBinaryData"]));
            }
            set {
                this["ExportBinaryData"] = value;
            }
        }
    }
}
