/*
 * Translation memory carried inside the package as package files.
 */
namespace Garletor.PackageApi
{
    public interface ILocalTM : ITM, IPackageObject
    {
        IPackageFile[] PackageFile
        {
            get;
        }
    }
}
