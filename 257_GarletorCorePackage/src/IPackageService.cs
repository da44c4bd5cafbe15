using System.IO;

namespace Garletor.Core.Package
{
    /// <summary>
    /// Creates and opens packages of <see cref="T:Garletor.Core.Package.PackageProject"/> objects.
    /// </summary>
    public interface IPackageService
    {
        /// <summary>
        /// Writes a package for the given project to a stream.
        /// </summary>
        System.Threading.Tasks.Task CreatePackageAsync(Stream outputStream, PackageProject packageProject);

        /// <summary>
        /// Writes a package for the given project to a file.
        /// </summary>
        System.Threading.Tasks.Task CreatePackageAsync(string outputPath, PackageProject packageProject);

        /// <summary>
        /// Opens a package from a stream.
        /// </summary>
        IPackageProjectReader OpenPackage(Stream inputStream);

        /// <summary>
        /// Opens a package from a file.
        /// </summary>
        IPackageProjectReader OpenPackage(string path);
    }
}
