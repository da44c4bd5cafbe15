/*
 * Gives typed access to the filter's localized strings. The ResourceManager is created on first
 * use for the resources embedded in this assembly. Each property then looks up its key in Culture.
 */
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.Markdown
{
    /// <summary>
    /// The filter's strings, from its StringResources.resx.
    /// </summary>
    internal static class StringResources
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// The base name must match the embedded resource's namespace-qualified name, or every
        /// lookup throws MissingManifestResourceException.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("Garletor.FileTypeSupport.Filters.Markdown.StringResources", typeof(StringResources).Assembly));

        /// <summary>
        /// Stays null unless set, and ResourceManager.GetString then uses the current thread's UI
        /// culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null for a key that is missing from the resources, so a renamed resx
        /// entry shows up as a null string rather than as an error.
        /// </summary>
        internal static string FileTypeName => ResourceManager.GetString("FileTypeName", Culture);
        internal static string FileTypeDocumentName => ResourceManager.GetString("FileTypeDocumentName", Culture);
        internal static string FileTypeDocumentsName => ResourceManager.GetString("FileTypeDocumentsName", Culture);
        internal static string FileTypeDescription => ResourceManager.GetString("FileTypeDescription", Culture);
        internal static string ExtraTagMessage => ResourceManager.GetString("ExtraTagMessage", Culture);
        internal static string MissingTagMessage => ResourceManager.GetString("MissingTagMessage", Culture);
        internal static string MessageOrigin => ResourceManager.GetString("MessageOrigin", Culture);
        internal static string MissingParagraphUnitContextProperties => ResourceManager.GetString("MissingParagraphUnitContextProperties", Culture);
        internal static string MissingParagraphUnitDefaultContextInfoMessage => ResourceManager.GetString("MissingParagraphUnitDefaultContextInfoMessage", Culture);
        internal static string SegmentNotFound => ResourceManager.GetString("SegmentNotFound", Culture);
        internal static string StrikethroughName => ResourceManager.GetString("StrikethroughName", Culture);
        internal static string StrikethroughDescription => ResourceManager.GetString("StrikethroughDescription", Culture);
        internal static string UnexpectedTagFoundMessage => ResourceManager.GetString("UnexpectedTagFoundMessage", Culture);
    }
}
