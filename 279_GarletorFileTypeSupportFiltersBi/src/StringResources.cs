/*
 * Looks up the settings control's texts by key in the assembly's embedded resources. One resource
 * manager is made on first use and reused. Each property looks its text up again on every read, in
 * the culture set in Culture.
 */
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.WinUI
{
    /// <summary>
    /// The texts of the settings control, from StringResources.resx.
    /// </summary>
    internal static class StringResources
    {
        private static ResourceManager _resourceManager;

        /// <summary>
        /// Created on first access and then reused. The base name must match the embedded
        /// resource's name.
        /// </summary>
        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("Garletor.FileTypeSupport.Filters.BilingualExcel.WinUI.StringResources", typeof(StringResources).Assembly));

        /// <summary>
        /// Null means the current UI culture. A change applies to the next text read.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string SourceColumn => ResourceManager.GetString("SourceColumn", Culture);

        internal static string TargetColumn => ResourceManager.GetString("TargetColumn", Culture);

        internal static string CommentColumn => ResourceManager.GetString("CommentColumn", Culture);

        internal static string ConfirmExistingTranslations => ResourceManager.GetString("ConfirmExistingTranslations", Culture);

        internal static string LockExistingTranslations => ResourceManager.GetString("LockExistingTranslations", Culture);

        internal static string InvalidColumn => ResourceManager.GetString("InvalidColumn", Culture);

        internal static string SameColumns => ResourceManager.GetString("SameColumns", Culture);
    }
}
