using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Helpers for the callers of the file type manager.
    /// </summary>
    public static class FileTypeSupportUtil
    {
        /// <summary>
        /// Gives each file the converter reads the source and target language where neither the caller nor sniffing
        /// decided one; a null language leaves that side as it is.
        /// </summary>
        public static void ResolveLanguages(IMultiFileConverter converter, Language sourceLanguage, Language targetLanguage)
        {
            foreach (var extractor in converter.Extractors)
            {
                var properties = extractor.FileConversionProperties;
                if (properties == null)
                {
                    continue;
                }
                if (sourceLanguage != null && LanguageBase.IsNullOrInvalid(properties.SourceLanguage))
                {
                    properties.SourceLanguage = sourceLanguage;
                }
                if (targetLanguage != null && LanguageBase.IsNullOrInvalid(properties.TargetLanguage))
                {
                    properties.TargetLanguage = targetLanguage;
                }
            }
        }
    }
}
