namespace SSMSToolsPackFeatures.TextFormat
{
    using System.Collections.Specialized;
    using System.Configuration;

    /// <summary>
    /// What the formatter does: keywords of the active list upper-cased, semicolons after the
    /// statements, names qualified; the warning before a long script; the key of the command.
    /// </summary>
    internal sealed class TextFormatSettings : AddinSettingsBase
    {
        // The reserved words of T-SQL.
        private const string ReservedKeyWords = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">"
            + "<string>ADD</string><string>ALL</string><string>ALTER</string><string>AND</string>"
            + "<string>ANY</string><string>AS</string><string>ASC</string>"
            + "<string>AUTHORIZATION</string><string>BACKUP</string><string>BEGIN</string>"
            + "<string>BETWEEN</string><string>BREAK</string><string>BROWSE</string>"
            + "<string>BULK</string><string>BY</string><string>CASCADE</string><string>CASE</string>"
            + "<string>CHECK</string><string>CHECKPOINT</string><string>CLOSE</string>"
            + "<string>CLUSTERED</string><string>COALESCE</string><string>COLLATE</string>"
            + "<string>COLUMN</string><string>COMMIT</string><string>COMPUTE</string>"
            + "<string>CONSTRAINT</string><string>CONTAINS</string><string>CONTAINSTABLE</string>"
            + "<string>CONTINUE</string><string>CONVERT</string><string>CREATE</string>"
            + "<string>CROSS</string><string>CURRENT</string><string>CURRENT_DATE</string>"
            + "<string>CURRENT_TIME</string><string>CURRENT_TIMESTAMP</string>"
            + "<string>CURRENT_USER</string><string>CURSOR</string><string>DATABASE</string>"
            + "<string>DBCC</string><string>DEALLOCATE</string><string>DECLARE</string>"
            + "<string>DEFAULT</string><string>DELETE</string><string>DENY</string>"
            + "<string>DESC</string><string>DISK</string><string>DISTINCT</string>"
            + "<string>DISTRIBUTED</string><string>DOUBLE</string><string>DROP</string>"
            + "<string>DUMP</string><string>ELSE</string><string>END</string><string>ERRLVL</string>"
            + "<string>ESCAPE</string><string>EXCEPT</string><string>EXEC</string>"
            + "<string>EXECUTE</string><string>EXISTS</string><string>EXIT</string>"
            + "<string>EXTERNAL</string><string>FETCH</string><string>FILE</string>"
            + "<string>FILLFACTOR</string><string>FOR</string><string>FOREIGN</string>"
            + "<string>FREETEXT</string><string>FREETEXTTABLE</string><string>FROM</string>"
            + "<string>FULL</string><string>FUNCTION</string><string>GOTO</string>"
            + "<string>GRANT</string><string>GROUP</string><string>HAVING</string>"
            + "<string>HOLDLOCK</string><string>IDENTITY</string><string>IDENTITY_INSERT</string>"
            + "<string>IDENTITYCOL</string><string>IF</string><string>IN</string><string>INDEX</string>"
            + "<string>INNER</string><string>INSERT</string><string>INTERSECT</string>"
            + "<string>INTO</string><string>IS</string><string>JOIN</string><string>KEY</string>"
            + "<string>KILL</string><string>LEFT</string><string>LIKE</string><string>LINENO</string>"
            + "<string>LOAD</string><string>MERGE</string><string>NATIONAL</string>"
            + "<string>NOCHECK</string><string>NONCLUSTERED</string><string>NOT</string>"
            + "<string>NULL</string><string>NULLIF</string><string>OF</string><string>OFF</string>"
            + "<string>OFFSETS</string><string>ON</string><string>OPEN</string>"
            + "<string>OPENDATASOURCE</string><string>OPENQUERY</string><string>OPENROWSET</string>"
            + "<string>OPENXML</string><string>OPTION</string><string>OR</string><string>ORDER</string>"
            + "<string>OUTER</string><string>OVER</string><string>PERCENT</string>"
            + "<string>PIVOT</string><string>PLAN</string><string>PRECISION</string>"
            + "<string>PRIMARY</string><string>PRINT</string><string>PROC</string>"
            + "<string>PROCEDURE</string><string>PUBLIC</string><string>RAISERROR</string>"
            + "<string>READ</string><string>READTEXT</string><string>RECONFIGURE</string>"
            + "<string>REFERENCES</string><string>REPLICATION</string><string>RESTORE</string>"
            + "<string>RESTRICT</string><string>RETURN</string><string>REVERT</string>"
            + "<string>REVOKE</string><string>RIGHT</string><string>ROLLBACK</string>"
            + "<string>ROWCOUNT</string><string>ROWGUIDCOL</string><string>RULE</string>"
            + "<string>SAVE</string><string>SCHEMA</string><string>SELECT</string>"
            + "<string>SESSION_USER</string><string>SET</string><string>SETUSER</string>"
            + "<string>SHUTDOWN</string><string>SOME</string><string>STATISTICS</string>"
            + "<string>SYSTEM_USER</string><string>TABLE</string><string>TABLESAMPLE</string>"
            + "<string>TEXTSIZE</string><string>THEN</string><string>TO</string><string>TOP</string>"
            + "<string>TRAN</string><string>TRANSACTION</string><string>TRIGGER</string>"
            + "<string>TRUNCATE</string><string>TRY_CONVERT</string><string>TSEQUAL</string>"
            + "<string>UNION</string><string>UNIQUE</string><string>UNPIVOT</string>"
            + "<string>UPDATE</string><string>UPDATETEXT</string><string>USE</string>"
            + "<string>USER</string><string>VALUES</string><string>VARYING</string>"
            + "<string>VIEW</string><string>WAITFOR</string><string>WHEN</string><string>WHERE</string>"
            + "<string>WHILE</string><string>WITH</string><string>WRITETEXT</string>"
            + "</ArrayOfString>";

        private static TextFormatSettings defaultInstance = (TextFormatSettings)Synchronized(new TextFormatSettings());

        public static TextFormatSettings GetInstance()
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
        [DefaultSettingValue("False")]
        public bool FormatDatabaseObjects
        {
            get { return (bool)this["FormatDatabaseObjects"]; }
            set { this["FormatDatabaseObjects"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FormatKeywords
        {
            get { return (bool)this["FormatKeywords"]; }
            set { this["FormatKeywords"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AddSemicolonsToStatements
        {
            get { return (bool)this["AddSemicolonsToStatements"]; }
            set { this["AddSemicolonsToStatements"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowLongDurationWarning
        {
            get { return (bool)this["ShowLongDurationWarning"]; }
            set { this["ShowLongDurationWarning"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FullyQualifyKeywords
        {
            get { return (bool)this["FullyQualifyKeywords"]; }
            set { this["FullyQualifyKeywords"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Ctrl+K, Ctrl+Y")]
        public string FormatKeywordsShortCut
        {
            get { return (string)this["FormatKeywordsShortCut"]; }
            set { this["FormatKeywordsShortCut"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(ReservedKeyWords)]
        public StringCollection ActiveKeyWords
        {
            get { return (StringCollection)this["ActiveKeyWords"]; }
            set { this["ActiveKeyWords"] = value; }
        }
    }
}
