/*
 * Tab kinds; NotSet comes first, so default(TabType) is NotSet.
 */
namespace Garletor.AppStoreIntegration
{
    public enum TabType
    {
        NotSet,
        Installed,
        StoreDetailed,
        StoreCompact,
        Resource
    }
}
