/*
 * Reads preview names and messages by key from an embedded resource through one lazily created
 * ResourceManager. Culture picks the language of every lookup; left null, the current thread's UI
 * culture is used, and a missing key yields null.
 */
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Resources
{
    /// <summary>
    /// The names of the previews, from ExcelStringResources.resx.
    /// </summary>
    internal static class ExcelStringResources
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// Created on the first property read and kept for all later ones.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("Garletor.FileTypeSupport.Filters.BilingualExcel.Resources.ExcelStringResources", typeof(ExcelStringResources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string InternalRealtimePreview_Name => ResourceManager.GetString("InternalRealtimePreview_Name", Culture);

        internal static string ExternalPreview => ResourceManager.GetString("ExternalPreview", Culture);

        internal static string ExternalPreviewDescription => ResourceManager.GetString("ExternalPreviewDescription", Culture);

        internal static string SegmentNotFoundInPreview => ResourceManager.GetString("SegmentNotFoundInPreview", Culture);
    }
}
