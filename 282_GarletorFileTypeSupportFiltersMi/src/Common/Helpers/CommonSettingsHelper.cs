using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Helpers
{
    /// <summary>
    /// Helps with the processing of the common settings (i.e. processing of document properties)
    /// </summary>
    public static class CommonSettingsHelper
    {
        /// <summary>
        /// Return true if the document properties found in docProps/core.xml file must be extracted, false ortherwise
        /// </summary>
        /// <param name="settings">The common settings.</param>
        /// <returns>Returns true if the document properties found in docProps/core.xml file must be extracted, false ortherwise</returns>
        public static bool ShouldExtractCoreProperties(CommonSettings settings)
        {
            // Only ExtractAll and ExtractSummary turn on core properties; any other option value
            // leaves them out. Null settings will throw.
            return settings.ExtractDocumentPropertiesOptionsValues == ExtractDocumentPropertiesOptions.ExtractAll ||
                   settings.ExtractDocumentPropertiesOptionsValues == ExtractDocumentPropertiesOptions.ExtractSummary;
        }
    }
}
