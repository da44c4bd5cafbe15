/*
 * Reference file that is not translated: a package file plus the Language it applies to.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface IReferenceFile : IPackageObject
    {
        IPackageFile PackageFile
        {
            get;
        }

        Language LangInfo
        {
            get;
            set;
        }
    }
}
