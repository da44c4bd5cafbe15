/*
 * Source item with a content type and target items; AddTargetItem takes a file name and path or an
 * existing package file.
 */
namespace Garletor.PackageApi
{
    public interface ISourceItem : IItem, IPackageObject
    {
        ITargetItem[] TargetItems
        {
            get;
        }

        IContentType ContentType
        {
            get;
            set;
        }

        ITargetItem AddTargetItem(string Name, string fileName, string Path);

        ITargetItem AddTargetItem(string Name, IPackageFile targetFile);
    }
}
