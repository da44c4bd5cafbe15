/*
 * Looks up the two sniffer messages by name in an embedded resource table. The table is loaded the
 * first time it is needed. Culture picks the language of each lookup.
 */
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.Visio
{
    /// <summary>
    /// The messages of the sniffer, from ErrorStringResources.resx.
    /// </summary>
    internal static class ErrorStringResources
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// Created on first access and reused after that. The base name must match the embedded
        /// resource's full name, or GetString throws MissingManifestResourceException.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("Garletor.FileTypeSupport.Filters.Visio.ErrorStringResources", typeof(ErrorStringResources).Assembly));

        /// <summary>
        /// Left null, GetString uses the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string InvalidFile => ResourceManager.GetString("InvalidFile", Culture);

        internal static string InvalidFileFormat => ResourceManager.GetString("InvalidFileFormat", Culture);
    }
}
