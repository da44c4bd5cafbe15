/*
 * Marks a class as an extension for the "ExternalPackageConvertors" extension point and carries
 * three extra strings: a package file filter, the package file extension and the return package
 * file extension. The base keeps id, name and description, while this class stores only the three
 * strings.
 */
using System;
using Garletor.Core.PluginFramework;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    [ExtensionPointInfo("ExternalPackageConvertors", ExtensionPointBehavior.Static)]
    public class ExternalPackageConvertorExtensionAttribute:ExtensionAttribute
    {
        /// <summary>
        /// Leaves all three string fields null until the property setters fill them.
        /// </summary>
        public ExternalPackageConvertorExtensionAttribute()
        {
            
        }

        /// <summary>
        /// Stores the three strings as given, with no check for null or format.
        /// </summary>
        public ExternalPackageConvertorExtensionAttribute(string id, string name, string description,
            string packageFileFilter,
            string packageFileExtension, string returnPackageFileExtension)
            :base(id, name, description)
        {
            _packageFileFilter = packageFileFilter;
            _packageFileExtension = packageFileExtension;
            _returnPackageFileExtension = returnPackageFileExtension;
        }

        private string _packageFileExtension;
        public string PackageFileExtension
        {
            get { return _packageFileExtension; }
            set { _packageFileExtension = value; }
        }

        private string _returnPackageFileExtension;
        public string ReturnPackageFileExtension
        {
            get { return _returnPackageFileExtension; }
            set { _returnPackageFileExtension = value; }
        }

        private string _packageFileFilter;
        /// <summary>
        /// Of the three strings, only the filter is marked with PluginResource.
        /// </summary>
        [PluginResource]
        public string PackageFileFilter
        {
            get { return _packageFileFilter; }
            set { _packageFileFilter = value; }
        }
    }
}
