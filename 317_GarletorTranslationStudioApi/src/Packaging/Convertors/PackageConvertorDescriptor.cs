/*
 * Exposes a plug-in extension's package convertor metadata and creates convertor objects from it.
 * The constructor casts the extension's attribute to PackageConvertorExtensionAttribute once and
 * keeps it. Every metadata property then reads from that cached attribute, while
 * GetConverterInstance asks the extension for an object and casts it to IPackageConvertor.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
    public class PackageConvertorDescriptor : IPackageConvertorDescriptor
    {
        private readonly IExtension _packageConvertorExtension;
        private readonly PackageConvertorExtensionAttribute _extensionAttribute;

        public PackageConvertorDescriptor(IExtension packageConvertorExtension)
        {
            _packageConvertorExtension = packageConvertorExtension;
            // The cast throws InvalidCastException when the extension was declared with another
            // attribute type, so only package convertor extensions may be passed in.
            _extensionAttribute = (PackageConvertorExtensionAttribute)_packageConvertorExtension.ExtensionAttribute;
        }

        public string Id
        {
            get { return _extensionAttribute.Id; }
        }

        public string Name
        {
            get { return _extensionAttribute.Name; }
        }

        public string Description
        {
            get { return _extensionAttribute.Description; }
        }

        /// <summary>
        /// Gets package file extension.
        /// </summary>
        public string PackageFileExtension
        {
            get { return _extensionAttribute.PackageFileExtension; }
        }

        /// <summary>
        /// Gets return package file extension.
        /// </summary>
        public string ReturnPackageFileExtension
        {
            get { return _extensionAttribute.ReturnPackageFileExtension; }
        }

        /// <summary>
        /// Gets package file filter.
        /// </summary>
        public string PackageFileFilter
        {
            get { return _extensionAttribute.PackageFileFilter; }
        }

        /// <summary>
        /// Returns convertor instance.
        /// </summary>
        public IPackageConvertor GetConverterInstance()
        {
            // The object from the extension's CreateInstance is cast directly, so a plug-in type
            // that does not implement IPackageConvertor fails here with InvalidCastException.
            return (IPackageConvertor)_packageConvertorExtension.CreateInstance();
        }
    }
}
