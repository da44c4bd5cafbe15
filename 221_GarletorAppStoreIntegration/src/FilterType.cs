/*
 * Distinguishes filtering by pricing from filtering by category.
 */
namespace Garletor.AppStoreIntegration
{
    public enum FilterType
    {
        Pricing,
        Category
    }
}
