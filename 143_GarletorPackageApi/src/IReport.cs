/*
 * Report file: a package file plus the Language it covers.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface IReport : IPackageObject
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
