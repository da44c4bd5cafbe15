/*
 * Sort orders with explicit values 0 to 5; None is 0, so a default value selects it.
 */
namespace Garletor.AppStoreIntegration
{
    public enum SortType
    {
        None = 0,
        DownloadCount = 1,
        LastUpdated = 2,
        NewlyAdded = 3,
        ReviewCount = 4,
        TopRated = 5
    }
}
