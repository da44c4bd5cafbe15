/*
 * Item with a Language that holds package files; AddFile takes a name and path or an existing
 * IPackageFile.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface IItem : IPackageObject
    {
        Language Language
        {
            get;
            set;
        }

        IPackageFile[] Files
        {
            get;
        }

        IPackageFile AddFile(string fileName, string Path);

        IPackageFile AddFile(IPackageFile packageFile);
    }
}
