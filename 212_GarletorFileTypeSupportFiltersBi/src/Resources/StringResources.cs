/*
 * Supplies the file type's names and description and the settings' validation messages, each read
 * by key through one ResourceManager created on first access. Setting Culture fixes the language
 * for all lookups; null means the current thread's UI culture.
 */
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Resources
{
    /// <summary>
    /// The file type's names and the settings' messages, from StringResources.resx.
    /// </summary>
    internal static class StringResources
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// The base name must match the embedded resource's full name; otherwise every lookup
        /// throws MissingManifestResourceException.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("Garletor.FileTypeSupport.Filters.BilingualExcel.Resources.StringResources", typeof(StringResources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string FileTypeName => ResourceManager.GetString("FileTypeName", Culture);

        internal static string FileTypeNameSingular => ResourceManager.GetString("FileTypeNameSingular", Culture);

        internal static string FileTypeNamePlural => ResourceManager.GetString("FileTypeNamePlural", Culture);

        internal static string FileTypeDescription => ResourceManager.GetString("FileTypeDescription", Culture);

        internal static string InvalidColumn => ResourceManager.GetString("InvalidColumn", Culture);

        internal static string SameColumns => ResourceManager.GetString("SameColumns", Culture);
    }
}
