namespace SSMSToolsPackFeatures.InsertStatements {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class InsertStatementsSettings : AddinSettingsBase {
        
        private static InsertStatementsSettings defaultInstance = ((InsertStatementsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new InsertStatementsSettings())));
        
        public static InsertStatementsSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddGO {
            get {
                return ((bool)(this["AddGO"]));
            }
            set {
                this["AddGO"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WrapInTransaction {
            get {
                return ((bool)(this["WrapInTransaction"]));
            }
            set {
                this["WrapInTransaction"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeIdentityColumns {
            get {
                return ((bool)(this["IncludeIdentityColumns"]));
            }
            set {
                this["IncludeIdentityColumns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NotifyClientAfterBatchEnd {
            get {
                return ((bool)(this["NotifyClientAfterBatchEnd"]));
            }
            set {
                this["NotifyClientAfterBatchEnd"] = value;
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ClosePleaseWait {
            get {
                return ((bool)(this["ClosePleaseWait"]));
            }
            set {
                this["ClosePleaseWait"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public ulong BatchSize {
            get {
                return ((ulong)(this["BatchSize"]));
            }
            set {
                this["BatchSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unicode (UTF-8)")]
        public string Encoding {
            get {
                return ((string)(this["Encoding"]));
            }
            set {
                this["Encoding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyyMMdd HH:mm:ss.fff")]
        public string SelectedDateTimeFormat {
            get {
                return ((string)(this["SelectedDateTimeFormat"]));
            }
            set {
                this["SelectedDateTimeFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>yyyyMMdd HH:mm:ss.fff</string>
  <string>yyyy-MM-dd HH:mm:ss.fff</string>
  <string>yyyyMMdd'T'HH:mm:ss.fff'Z'</string>
  <string>yyyy-MM-dd'T'HH:mm:ss.fff'Z'</string>
  <string>yyyy'.'MM'.'dd HH:mm:ss.fff</string>
  <string>yyyy'/'MM'/'dd HH:mm:ss.fff</string>
  <string>yyyy MMMM</string>
  <string>MM'/'dd'/'yyyy HH:mm:ss.fff</string>
  <string>MM'.'dd'.'yyyy HH:mm:ss.fff</string>
  <string>MM'/'dd'/'yyyy</string>
  <string>MM'/'dd'/'yyyy HH:mm</string>
  <string>MM'/'dd'/'yyyy hh:mm tt</string>
  <string>MMMM dd</string>
  <string>dd'.'MM'.'yyyy HH:mm:ss.fff</string>
  <string>dddd, dd MMMM yyyy</string>
  <string>dddd, dd MMMM yyyy HH:mm</string>
  <string>dddd, dd MMMM yyyy hh:mm tt</string>
  <string>dddd, dd MMMM yyyy H:mm</string>
  <string>dddd, dd MMMM yyyy h:mm tt</string>
  <string>dddd, dd MMMM yyyy HH:mm:ss</string>
  <string>HH:mm:ss.fff</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection DateTimeFormats {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DateTimeFormats"]));
            }
            set {
                this["DateTimeFormats"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal MaxBinarySize {
            get {
                return ((decimal)(this["MaxBinarySize"]));
            }
            set {
                this["MaxBinarySize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LimitBinarySize {
            get {
                return ((bool)(this["LimitBinarySize"]));
            }
            set {
                this["LimitBinarySize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReplaceNullTextToNullValue {
            get {
                return ((bool)(this["ReplaceNullTextToNullValue"]));
            }
            set {
                this["ReplaceNullTextToNullValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TrimGridValues {
            get {
                return ((bool)(this["TrimGridValues"]));
            }
            set {
                this["TrimGridValues"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseValuesInsteadOfUnionALL {
            get {
                return ((bool)(this["UseValuesInsteadOfUnionALL"]));
            }
            set {
                this["UseValuesInsteadOfUnionALL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HaveTempTableForScriptResults {
            get {
                return ((bool)(this["HaveTempTableForScriptResults"]));
            }
            set {
                this["HaveTempTableForScriptResults"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddColumnNamesToSelect {
            get {
                return ((bool)(this["AddColumnNamesToSelect"]));
            }
            set {
                this["AddColumnNamesToSelect"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseCultureInvariantFormat {
            get {
                return ((bool)(this["UseCultureInvariantFormat"]));
            }
            set {
                this["UseCultureInvariantFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcludeTemporalColumns {
            get {
                return ((bool)(this["ExcludeTemporalColumns"]));
            }
            set {
                this["ExcludeTemporalColumns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScriptCellsToCSVOption {
            get {
                return ((int)(this["ScriptCellsToCSVOption"]));
            }
            set {
                this["ScriptCellsToCSVOption"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<table border=\"1\">")]
        public string GridPrefix {
            get {
                return ((string)(this["GridPrefix"]));
            }
            set {
                this["GridPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</table>")]
        public string GridSuffix {
            get {
                return ((string)(this["GridSuffix"]));
            }
            set {
                this["GridSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<tr>")]
        public string HeaderRowPrefix {
            get {
                return ((string)(this["HeaderRowPrefix"]));
            }
            set {
                this["HeaderRowPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</tr>")]
        public string HeaderRowSuffix {
            get {
                return ((string)(this["HeaderRowSuffix"]));
            }
            set {
                this["HeaderRowSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<th>")]
        public string HeaderCellPrefix {
            get {
                return ((string)(this["HeaderCellPrefix"]));
            }
            set {
                this["HeaderCellPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</th>")]
        public string HeaderCellSuffix {
            get {
                return ((string)(this["HeaderCellSuffix"]));
            }
            set {
                this["HeaderCellSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<tr>")]
        public string DataRowPrefix {
            get {
                return ((string)(this["DataRowPrefix"]));
            }
            set {
                this["DataRowPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</tr>")]
        public string DataRowSuffix {
            get {
                return ((string)(this["DataRowSuffix"]));
            }
            set {
                this["DataRowSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<td>")]
        public string DataCellPrefix {
            get {
                return ((string)(this["DataCellPrefix"]));
            }
            set {
                this["DataCellPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</td>")]
        public string DataCellSuffix {
            get {
                return ((string)(this["DataCellSuffix"]));
            }
            set {
                this["DataCellSuffix"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScriptCellsToCSVWithIn {
            get {
                return ((bool)(this["ScriptCellsToCSVWithIn"]));
            }
            set {
                this["ScriptCellsToCSVWithIn"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScriptColumnNamesForRowCSV {
            get {
                return ((bool)(this["ScriptColumnNamesForRowCSV"]));
            }
            set {
                this["ScriptColumnNamesForRowCSV"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddTruncate {
            get {
                return ((bool)(this["AddTruncate"]));
            }
            set {
                this["AddTruncate"] = value;
            }
        }
    }
}
