/*
 * Termbase carried inside the package as package files.
 */
namespace Garletor.PackageApi
{
    public interface ILocalTermbase : ITermbase, IPackageObject
    {
        IPackageFile[] PackageFile
        {
            get;
        }
    }
}
