/*
 * Reads the sniffer's messages by key from an embedded resource, creating the ResourceManager on
 * first use and reusing it. A null Culture makes each lookup use the current thread's UI culture,
 * and a missing key returns null.
 */
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Resources
{
    /// <summary>
    /// The messages of the sniffer, from ErrorStringResources.resx.
    /// </summary>
    internal static class ErrorStringResources
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// The base name must match the embedded resource's full name, or lookups throw
        /// MissingManifestResourceException.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("Garletor.FileTypeSupport.Filters.BilingualExcel.Resources.ErrorStringResources", typeof(ErrorStringResources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string ReportInvalidArchiveStructure => ResourceManager.GetString("ReportInvalidArchiveStructure", Culture);

        internal static string ReportFileProtectedByPassword => ResourceManager.GetString("ReportFileProtectedByPassword", Culture);

        internal static string ReportDocumentWithoutCells => ResourceManager.GetString("ReportDocumentWithoutCells", Culture);
    }
}
