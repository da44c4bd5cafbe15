/*
 * Converts between translation unit arrays and the Bcm Document and Fragment models. Each call
 * builds a fresh converter with its own conversion settings and the culture metadata manager from
 * the language registry singleton. It then hands the converter's async call to
 * LegacyAsyncHelpers.WrapAsyncCode, so callers get the finished result without awaiting. No state
 * is kept between calls.
 */
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer.Converters
{
    internal class BcmTuConverters : IBcmToTransUnitConverter
    {
        public Document TranslationUnitsToBcm(TranslationUnit[] tus)
        {
            var converter = new TransUnitToBcmConverter(new TransUnitConversionSettings
                                                      { ConversionType = TransUnitConversionType.TransUnit },
                                                  LanguageRegistryApi.Instance.CultureMetadataManager);

            // The lambda defers the async conversion, so WrapAsyncCode can run it and return the
            // Document itself instead of a task.
            return LegacyAsyncHelpers.WrapAsyncCode(() => converter.ConvertToBcmDocumentAsync(tus));
        }

        public TranslationUnit[] BcmToTranslationUnits(Document doc, bool includeAlignmentData = false)
        {
            // Tokens are always requested here, and alignment data only when the caller asks for
            // it; the default for documents is false.
            var converter = new BcmToTransUnitConverter(new TransUnitConversionSettings
            {
                ConversionType = TransUnitConversionType.TransUnit, 
                IncludeTokens = true,
                IncludeAlignmentData = includeAlignmentData 
            },
              LanguageRegistryApi.Instance.CultureMetadataManager, false);

            return LegacyAsyncHelpers.WrapAsyncCode(() => converter.ConvertToTranslationUnitsAsync(doc));
        }

        /// <summary>
        /// This Fragment overload defaults includeAlignmentData to true, unlike the Document
        /// overload, and it also asks for user name system fields.
        /// </summary>
        public TranslationUnit[] BcmToTranslationUnits(Fragment fragment, bool includeAlignmentData = true)
        {
            var converter = new BcmToTransUnitConverter(new TransUnitConversionSettings
            {
                ConversionType = TransUnitConversionType.TransUnit,
                IncludeTokens = true,
                IncludeAlignmentData = includeAlignmentData,
                IncludeUserNameSystemFields = true,
            },
              LanguageRegistryApi.Instance.CultureMetadataManager, false);
    
            return LegacyAsyncHelpers.WrapAsyncCode(() => converter.ConvertToTranslationUnitsAsync(fragment));
        }
    }
}
