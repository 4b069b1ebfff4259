namespace SSMSToolsPackFeatures.Search
{
    using System.CodeDom.Compiler;
    using System.Collections.Specialized;
    using System.Configuration;


    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class SearchTabPageSettings : AddinSettingsBase
    {
        public static SearchTabPageSettings GetDefault()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("Ctrl+Alt+K")]
        public string RunSearchShortCut
        {
            get
            {
                return (string)this["RunSearchShortCut"];
            }
            set
            {
                this["RunSearchShortCut"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SearchItems
        {
            get
            {
                return (StringCollection)this["SearchItems"];
            }
            set
            {
                this["SearchItems"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LastSearchTypeIndex
        {
            get
            {
                return (int)this["LastSearchTypeIndex"];
            }
            set
            {
                this["LastSearchTypeIndex"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SavedSearchValues
        {
            get
            {
                return (StringCollection)this["SavedSearchValues"];
            }
            set
            {
                this["SavedSearchValues"] = value;
            }
        }

        private static SearchTabPageSettings defaultInstance = (SearchTabPageSettings)ApplicationSettingsBase.Synchronized(new SearchTabPageSettings());
    }
}
