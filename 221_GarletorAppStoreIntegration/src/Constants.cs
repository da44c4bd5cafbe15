/*
 * Shared literals: a notification group id, a pack URI whose {0} names a file under Resources, and
 * settings and plugin file-name patterns.
 */
namespace Garletor.AppStoreIntegration
{
    static class Constants
    {
        public const string NotificationGroupId = "eecedd33-747f-442c-b509-577b7ab45932";
        public const string PACK_URI_RESOURCES = "pack://application:,,,/Garletor.AppStoreIntegrationPlugin;component/Resources/{0}";
        public const string SETTINGS_FILE_NAME = "settings_{0}.json";
        public const string PLUGIN_WITH_EXTENSION = "{0}.sdlplugin";
    }
}
