/*
 * Names the filter a source item uses, with its settings stored as a package file.
 */
namespace Garletor.PackageApi
{
    public interface IContentType : IPackageObject
    {
        string FilterName
        {
            get;
            set;
        }

        IPackageFile FilterSettingsFile
        {
            get;
            set;
        }
    }
}
