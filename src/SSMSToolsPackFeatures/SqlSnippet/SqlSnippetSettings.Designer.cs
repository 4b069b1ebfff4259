namespace SSMSToolsPackFeatures.SqlSnippet {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class SqlSnippetSettings : AddinSettingsBase {
        public static SqlSnippetSettings GetInstance() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this[ResourceStrings.GetString(24454)]));
            }
            set {
                this[ResourceStrings.GetString(24462)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CompletionKey {
            get {
                return ((int)(this[ResourceStrings.GetString(24502)]));
            }
            set {
                this[ResourceStrings.GetString(24504)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w" +
            "3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n  <s" +
            "tring>SSF</string>\r\n  <string>RWN</string>\r\n  <string>INS</string>\r\n  <string>" +
            "UPD</string>\r\n  <string>SSC</string>\r\n  <string>SST</string>\r\n  <string>DT</str" +
            "ing>\r\n  <string>DE</string>\r\n  <string>S</string>\r\n  <string>F</string>\r\n  <stri" +
            "ng>UP</string>\r\n  <string>IN</string>\r\n  <string>W</string>\r\n  <string>GB</strin" +
            "g>\r\n  <string>OB</string>\r\n  <string>HA</string>\r\n  <string>CR</string>\r\n  <stri" +
            "ng>CRT</string>\r\n  <string>CRTI</string>\r\n  <string>CRTU</string>\r\n  <string>CR" +
            "TV</string>\r\n  <string>CRTT</string>\r\n  <string>CRCI</string>\r\n  <string>CRNCI</" +
            "string>\r\n  <string>CRUNQ</string>\r\n  <string>CRCHK</string>\r\n  <string>EX</strin" +
            "g>\r\n  <string>NEX</string>\r\n  <string>WTF</string>\r\n  <string>TT</string>\r\n  <st" +
            "ring>EXE</string>\r\n  <string>JO</string>\r\n  <string>RJ</string>\r\n  <string>LJ</str" +
            "ing>\r\n  <string>FJ</string>\r\n  <string>CJ</string>\r\n  <string>OA</string>\r\n  <st" +
            "ring>CA</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetShortCut {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[ResourceStrings.GetString(24490)]));
            }
            set {
                this[ResourceStrings.GetString(24537)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w" +
            "3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n" +
            "  <string>True</string>\r\n  <string>True</string>\r\n" +
            "</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetIgnoreCase {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[ResourceStrings.GetString(24564)]));
            }
            set {
                this[ResourceStrings.GetString(24545)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w" +
            "3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n  <string>0</string>\r\n" +
            "</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetCursorPosition {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[ResourceStrings.GetString(20506)]));
            }
            set {
                this[ResourceStrings.GetString(20531)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w" +
            "3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n" +
            "  <string>SELECT  *\nFROM    </string>\r\n" +
            "  <string>ROW_NUMBER() OVER(PARTITION BY &lt;&gt; ORDER BY &lt;&gt; )</string>\r\n" +
            "  <string>INSERT INTO &lt;&gt;()\nVALUES (&lt;&gt;)</string>\r\n" +
            "  <string>UPDATE &lt;&gt;\nSET    &lt;&gt;\nFROM   &lt;&gt;</string>\r\n" +
            "  <string>SELECT  COUNT(*)\nFROM    </string>\r\n" +
            "  <string>SELECT  TOP 10 *\nFROM    </string>\r\n" +
            "  <string>DROP TABLE </string>\r\n" +
            "  <string>DELETE </string>\r\n" +
            "  <string>SELECT </string>\r\n" +
            "  <string>FROM </string>\r\n" +
            "  <string>UPDATE </string>\r\n" +
            "  <string>INSERT </string>\r\n" +
            "  <string>WHERE </string>\r\n" +
            "  <string>GROUP BY </string>\r\n" +
            "  <string>ORDER BY </string>\r\n" +
            "  <string>HAVING</string>\r\n" +
            "  <string>CREATE</string>\r\n" +
            "  <string>CREATE TABLE \n(\n    \n)</string>\r\n" +
            "  <string>CREATE TABLE \n(\n    ID INT IDENTITY(1,1),\n    \n)</string>\r\n" +
            "  <string>CREATE TABLE \n(\n    ID UNIQUEIDENTIFIER,\n    \n)</string>\r\n" +
            "  <string>DECLARE @tbl TABLE\n(\n    \n)</string>\r\n" +
            "  <string>CREATE TABLE #temp\n(\n    \n)</string>\r\n" +
            "  <string>CREATE CLUSTERED INDEX CI_ ON</string>\r\n" +
            "  <string>CREATE NONCLUSTERED INDEX CI_ ON</string>\r\n" +
            "  <string>CREATE UNIQUE INDEX UNQ_ ON </string>\r\n" +
            "  <string>ALTER TABLE ... ADD CONSTRAINT CHK_ CHECK </string>\r\n" +
            "  <string>EXISTS </string>\r\n" +
            "  <string>NOT EXISTS </string>\r\n" +
            "  <string>WTF???!??!  AAAAAARRRRRRRRRRGGGGGGGGHHHHHHHHHHHHHHHHHHH!!!!!!!!!!!!!!!!!!</string>\r\n" +
            "  <string>TRUNCATE TABLE </string>\r\n" +
            "  <string>EXECUTE </string>\r\n" +
            "  <string>JOIN </string>\r\n" +
            "  <string>RIGHT JOIN </string>\r\n" +
            "  <string>LEFT JOIN</string>\r\n" +
            "  <string>FULL JOIN</string>\r\n" +
            "  <string>CROSS JOIN </string>\r\n" +
            "  <string>OUTER APPLY </string>\r\n" +
            "  <string>CROSS APPLY </string>\r\n" +
            "</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetText {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this[ResourceStrings.GetString(20520)]));
            }
            set {
                this[ResourceStrings.GetString(20571)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SqlSnippets {
            get {
                return ((string)(this[ResourceStrings.GetString(20554)]));
            }
            set {
                this[ResourceStrings.GetString(20606)] = value;
            }
        }

        private static SqlSnippetSettings defaultInstance = ((SqlSnippetSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SqlSnippetSettings())));
    }
}
