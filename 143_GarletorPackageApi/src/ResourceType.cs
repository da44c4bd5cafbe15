/*
 * Kind of resource file; filterSettings is zero, the enum default.
 */
namespace Garletor.PackageApi
{
    public enum ResourceType
    {
        filterSettings = 0,
        reportTemplate = 1,
        other = 2
    }
}
