namespace SSMSToolsPackFeatures.SqlHistory
{
    using System;
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.IO;


    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class ActionLoggerSettings : AddinSettingsBase
    {
        private static ActionLoggerSettings defaultInstance = (ActionLoggerSettings)Synchronized(new ActionLoggerSettings());

        public static ActionLoggerSettings GetInstance()
        {
            return defaultInstance;
        }

        /// <summary>The history and tab folders left empty are put under the user's documents.</summary>
        protected override void OnSettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            base.OnSettingsLoaded(sender, e);
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Query History");
            if (FileSaveMainPath == "")
                FileSaveMainPath = Path.Combine(folder, "Queries");
            if (TabContentSaveMainPath == "")
                TabContentSaveMainPath = Path.Combine(folder, "Tabs");
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool MonitoringEnabled
        {
            get
            {
                return (bool)this["MonitoringEnabled"];
            }
            set
            {
                this["MonitoringEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FileSaveEnabled
        {
            get
            {
                return (bool)this["FileSaveEnabled"];
            }
            set
            {
                this["FileSaveEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FileSaveMainPath
        {
            get
            {
                return (string)this["FileSaveMainPath"];
            }
            set
            {
                this["FileSaveMainPath"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int FileSaveInterval
        {
            get
            {
                return (int)this["FileSaveInterval"];
            }
            set
            {
                this["FileSaveInterval"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DbSaveEnabled
        {
            get
            {
                return (bool)this["DbSaveEnabled"];
            }
            set
            {
                this["DbSaveEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DbConnectionString
        {
            get
            {
                return (string)this["DbConnectionString"];
            }
            set
            {
                this["DbConnectionString"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("60")]
        public int DbSaveInterval
        {
            get
            {
                return (int)this["DbSaveInterval"];
            }
            set
            {
                this["DbSaveInterval"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CurrentWindowHistoryEnabled
        {
            get
            {
                return (bool)this["CurrentWindowHistoryEnabled"];
            }
            set
            {
                this["CurrentWindowHistoryEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CurrentWindowHistoryStartUpVisibility
        {
            get
            {
                return (bool)this["CurrentWindowHistoryStartUpVisibility"];
            }
            set
            {
                this["CurrentWindowHistoryStartUpVisibility"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool EnableExclusions
        {
            get
            {
                return (bool)this["EnableExclusions"];
            }
            set
            {
                this["EnableExclusions"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("--nolog")]
        public string ExclusionIdentifier
        {
            get
            {
                return (string)this["ExclusionIdentifier"];
            }
            set
            {
                this["ExclusionIdentifier"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public int MaxLOC
        {
            get
            {
                return (int)this["MaxLOC"];
            }
            set
            {
                this["MaxLOC"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TabContentSaveMainPath
        {
            get
            {
                return (string)this["TabContentSaveMainPath"];
            }
            set
            {
                this["TabContentSaveMainPath"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Ctrl+Alt+H")]
        public string OpenHistoryShortCut
        {
            get
            {
                return (string)this["OpenHistoryShortCut"];
            }
            set
            {
                this["OpenHistoryShortCut"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Ctrl+Alt+W")]
        public string CurrentWindowHistoryShortCut
        {
            get
            {
                return (string)this["CurrentWindowHistoryShortCut"];
            }
            set
            {
                this["CurrentWindowHistoryShortCut"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Ctrl+Alt+S")]
        public string TabSessionsWindowShortCut
        {
            get
            {
                return (string)this["TabSessionsWindowShortCut"];
            }
            set
            {
                this["TabSessionsWindowShortCut"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0;3600;1")]
        public string QueryDurationFilterValues
        {
            get
            {
                return (string)this["QueryDurationFilterValues"];
            }
            set
            {
                this["QueryDurationFilterValues"] = value;
            }
        }
    }
}
