/*
 * Enumerations for the plug-in store: sort orders, plug-in states, plug-in folders, repository
 * status, tab layouts and views. Members take implicit values from 0 in declared order, so
 * inserting or reordering members changes their numbers, and the first member is each type's
 * default value.
 */
namespace Garletor.AppStoreIntegration
{
    public enum SortType
    {
        None,
        DownloadCount,
        LastUpdated,
        NewlyAdded,
        ReviewCount,
        TopRated
    }

    public enum PluginState
    {
        Default,
        Installed,
        Downloaded,
        Updated,
        Deleted,
        Duplicated,
    }

    public enum PluginDirectory
    {
        Roaming,
        Local,
        ProgramData
    }

    public enum RepositoryStatus
    {
        Active,
        Disabled,
        Loaded,
        Failed
    }

    public enum TabType
    {
        NotSet,
        Installed,
        StoreDetailed,
        StoreCompact,
        Resource
    }

    public enum ViewType
    {
        InstalledPlugins,
        DALDAVELAppStore,
        PrivateAppStore,
        Settings,
        Resources
    }
}
