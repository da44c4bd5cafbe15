/*
 * Application object from ApplicationFactory; it creates a package or opens a saved one.
 */
namespace Garletor.PackageApi
{
    public interface IApplication
    {
        IPackage CreatePackage();

        IPackage OpenPackage(string filename);
    }
}
