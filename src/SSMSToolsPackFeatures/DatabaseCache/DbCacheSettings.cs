namespace SSMSToolsPackFeatures.DatabaseCache
{
    using System.Configuration;

    internal sealed class DbCacheSettings : AddinSettingsBase
    {
        private static DbCacheSettings defaultInstance = (DbCacheSettings)Synchronized(new DbCacheSettings());

        public static DbCacheSettings Default
        {
            get { return defaultInstance; }
        }
    }
}
