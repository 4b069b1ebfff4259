/*
 * Holds per-user settings for favorite connections: a connection list kept as one XML-shaped
 * string and a startup-visibility flag, both reached through one shared synchronized instance.
 */
namespace SSMSToolsPackFeatures.FavoriteConnections {
     [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
    internal sealed class FavoriteConnectionsSettings : AddinSettingsBase {
        
        /// <summary>
        /// Created once when the type initializes; Synchronized wraps it so the settings indexer
        /// can be used from several threads.
        /// </summary>
        private static FavoriteConnectionsSettings defaultInstance = ((FavoriteConnectionsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FavoriteConnectionsSettings())));
        
        /// <summary>
        /// Returns the same object on every call, so all callers see each other's changes.
        /// </summary>
        public static FavoriteConnectionsSettings Instance() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<FavoriteConnections/>")]
        public string ConnList {
            get {
                // The setting name is fetched from ResourceStrings by numeric id on each access.
                return ((string)(this[ResourceStrings.GetString(93458)]));
            }
            set {
                this[ResourceStrings.GetString(93467)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsVisibleOnStartup {
            get {
                return ((bool)(this[ResourceStrings.GetString(93440)]));
            }
            set {
                this[ResourceStrings.GetString(93503)] = value;
            }
        }
    }
}
