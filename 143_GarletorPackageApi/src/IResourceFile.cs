/*
 * Resource file: a package file with a ResourceType, such as filter settings or a report template,
 * and a Language.
 */
namespace Garletor.PackageApi
{
    using Garletor.Core.Globalization;

    public interface IResourceFile : IPackageObject
    {
        ResourceType Type
        {
            get;
            set;
        }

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
