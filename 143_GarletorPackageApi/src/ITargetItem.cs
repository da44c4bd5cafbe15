/*
 * Target item that also carries word count statistics.
 */
namespace Garletor.PackageApi
{
    public interface ITargetItem : IItem, IPackageObject
    {
        IWordCountInformation WordCounts
        {
            get;
        }
    }
}
