/*
 * Supplies the folder used for file-based termbases. Reading returns the most recently recorded
 * location, or the default folder when none is recorded. Writing stores the value as the new
 * recent location in CommonPaths.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Common.TerminologyProvider
{
    /// <summary>
    /// Provides the latest location of the folder with custom termbases
    /// </summary>
    internal class FileBasedTerminologyProviderDefaultPath : IFileBasedTerminologyProviderDefaultPath
    {
        public string DefaultTermbasesLocation
        {
            get
            {
                // Setting null or an empty string makes later reads fall back to the default
                // folder.
                if (!string.IsNullOrEmpty(CommonPaths.RecentFileTermbaseLocation))
                {
                    return CommonPaths.RecentFileTermbaseLocation;
                }

                return CommonPaths.DefaultTermbasesLocation;
            }
            set
            {
                CommonPaths.RecentFileTermbaseLocation = value;
            }
        }
    }
}
