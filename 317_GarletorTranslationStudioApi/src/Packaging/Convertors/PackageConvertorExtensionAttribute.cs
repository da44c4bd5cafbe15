/*
 * Declares the attribute that registers a package convertor plug-in at the PackageConvertors
 * extension point. It adds a package file extension, a return package file extension and a file
 * filter to the base id, name and description. Values come either from the six-argument
 * constructor or, with the parameterless one, from the property setters.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
    [ExtensionPointInfo("PackageConvertors", ExtensionPointBehavior.Static)]
    public class PackageConvertorExtensionAttribute : ExtensionAttribute
    {
        private string _packageFileExtension;
        private string _returnPackageFileExtension;
        private string _packageFileFilter;

        public PackageConvertorExtensionAttribute()
            : base()
        {
        }

        /// <summary>
        /// Mind the argument order: the filter comes before the two extensions, which differs from
        /// the order of the properties.
        /// </summary>
        public PackageConvertorExtensionAttribute(string id, string name, string description, string packageFileFilter, string packageFileExtension, string returnPackageFileExtension)
            : base(id, name, description)
        {
            _packageFileFilter = packageFileFilter;
            _packageFileExtension = packageFileExtension;
            _returnPackageFileExtension = returnPackageFileExtension;
        }

        public string PackageFileExtension
        {
            get { return _packageFileExtension; }
            set { _packageFileExtension = value; }
        }

        public string ReturnPackageFileExtension
        {
            get { return _returnPackageFileExtension; }
            set { _returnPackageFileExtension = value; }
        }

        [PluginResource]
        public string PackageFileFilter
        {
            get { return _packageFileFilter; }
            set { _packageFileFilter = value; }
        }
    }
}
