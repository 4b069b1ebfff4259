namespace SSMSToolsPackFeatures.CrudGenerator
{
    using System.Configuration;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>The saved template sets of the CRUD generator (a RecordStore as XML) and the one in use.</summary>
    internal sealed class CRUDGeneratorSettings : AddinSettingsBase
    {
        public static CRUDGeneratorSettings GetInstance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TemplateSets
        {
            get { return (string)this["TemplateSets"]; }
            set { this["TemplateSets"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CurrentTemplateSet
        {
            get { return (string)this["CurrentTemplateSet"]; }
            set { this["CurrentTemplateSet"] = value; }
        }

        /// <summary>The saved sets; with none saved, one set of plain templates named "Default".</summary>
        public RecordStore LoadTemplateSets()
        {
            RecordStore store = new RecordStore();
            if (TemplateSets != "")
                store.LoadXml(XDocument.Parse(TemplateSets));
            if (store.Items.Count == 0)
            {
                TemplateSet set = new TemplateSet { TemplateName = "Default" };
                set.Select.Template = "SELECT {Columns}\r\nFROM {Table}\r\nWHERE {Where}";
                set.Insert.Template = "INSERT INTO {Table} ({InsertColumns})\r\nVALUES ({Values})";
                set.Update.Template = "UPDATE {Table}\r\nSET {Set}\r\nWHERE {Where}";
                set.Delete.Template = "DELETE FROM {Table}\r\nWHERE {Where}";
                set.Select.Prefix = set.Insert.Prefix = set.Update.Prefix = set.Delete.Prefix = "usp_";
                set.Select.Suffix = "_Select";
                set.Insert.Suffix = "_Insert";
                set.Update.Suffix = "_Update";
                set.Delete.Suffix = "_Delete";
                set.Select.CreateSproc = set.Insert.CreateSproc = set.Update.CreateSproc = set.Delete.CreateSproc = true;
                store.Items.Add(set);
            }
            return store;
        }

        /// <summary>The set in use: the one of the saved name, else the first.</summary>
        public TemplateSet LoadCurrentTemplateSet()
        {
            RecordStore store = LoadTemplateSets();
            return store.Items.FirstOrDefault(set => set.TemplateName == CurrentTemplateSet) ?? store.Items[0];
        }

        private static CRUDGeneratorSettings defaultInstance = (CRUDGeneratorSettings)Synchronized(new CRUDGeneratorSettings());
    }
}
