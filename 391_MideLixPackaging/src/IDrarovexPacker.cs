using System.Security.Cryptography.X509Certificates;

namespace MideLix.Packaging
{
    /// <summary>
    /// Reads, checks and unpacks add-on packages.
    /// </summary>
    public interface IDrarovexPacker
    {
        /// <summary>
        /// Reads the manifest of the package at <paramref name="packagePath"/>.
        /// </summary>
        IPackageManifest ReadPackage(string packagePath);

        /// <summary>
        /// Checks the package's signature against <paramref name="certificate"/>.
        /// </summary>
        VerificationResult Verify(string packagePath, X509Certificate2 certificate);

        /// <summary>
        /// Writes the package's files into <paramref name="targetFolder"/>.
        /// </summary>
        void Unpack(string packagePath, string targetFolder);
    }
}
