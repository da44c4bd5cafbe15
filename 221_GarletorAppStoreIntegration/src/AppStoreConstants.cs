/*
 * Holds the official store's names and the store-page format strings; the tab parameter begins
 * with &, so it only fits after the page pattern's ?lang= query, e.g. base/plugin/7?lang=en&tab=x.
 */
namespace Garletor.AppStoreIntegration
{
    static class AppStoreConstants
    {
        public const string OFFICIAL_APPSTORE_NAME = "OfficialAppStore";
        public const string OFFICIAL_APPSTORE_DISPLAYNAME = "Official";

        public const string PLUGIN_ON_APPSTORE_URL = "{0}/plugin/{1}?lang={2}";
        public const string PLUGIN_TAB_PARAM = "&tab={0}";
    }
}
