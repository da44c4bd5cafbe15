/*
 * Five view values; InstalledPlugins is first and therefore the default.
 */
namespace Garletor.AppStoreIntegration
{
    public enum ViewType
    {
        InstalledPlugins,
        DALDAVELAppStore,
        PrivateAppStore,
        Settings,
        Resources
    }
}
