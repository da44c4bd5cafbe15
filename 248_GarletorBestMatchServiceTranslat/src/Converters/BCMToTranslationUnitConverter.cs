/*
 * Turns BCM input, given either as a string or as an already built Document, into one translation
 * unit. Each call creates a new BcmToTransUnitConverter, converts the input and keeps only the
 * first unit. The two ConvertToLingua overloads use compiled settings that keep tokens and
 * user-name system fields, with alignment data optional. ConvertToBilingual uses the converter's
 * default settings instead.
 */
using System.Linq;
using Garletor.Core.Bcm.BcmBilingualConverters;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    public class BCMToTranslationUnitConverter
    {
        public TranslationUnit ConvertToLingua(string text, bool includeAlignmentData=false)
        {

              // The settings match those of the Document overload, so string and Document input
              // give units of the same shape; alignment data is added only when the caller asks
              // for it.
              var bcmToTranslationUnitCompiledConverter = new BcmToTransUnitConverter(
                new TransUnitConversionSettings()
                {
                    ConversionType = TransUnitConversionType.Compiled,
                    IncludeTokens = true,
                    IncludeAlignmentData = includeAlignmentData,
                    IncludeUserNameSystemFields = true
                });
            var tus = bcmToTranslationUnitCompiledConverter.ConvertToTranslationUnits(text);

            // Any further units are dropped, and input that yields no units returns null.
            var firstOrDefault = tus.FirstOrDefault();
            return firstOrDefault;
        }
        public TranslationUnit ConvertToLingua(Document doc, bool includeAlignmentData = false)
        {

              var bcmToTranslationUnitCompiledConverter = new BcmToTransUnitConverter(
                new TransUnitConversionSettings()
                {
                    ConversionType = TransUnitConversionType.Compiled,
                    IncludeTokens = true,
                    IncludeAlignmentData = includeAlignmentData,
                    IncludeUserNameSystemFields = true
                });
            var tus = bcmToTranslationUnitCompiledConverter.ConvertToTranslationUnits(doc);

            var firstOrDefault = tus.FirstOrDefault();
            return firstOrDefault;
        }
        public TranslationUnit ConvertToBilingual(string text)
        {

              // The converter is built with no settings, so its own defaults apply rather than the
              // compiled settings of ConvertToLingua.
              var bcmToTranslationUnitCompiledConverter = new BcmToTransUnitConverter();
            var tus = bcmToTranslationUnitCompiledConverter.ConvertToTranslationUnits(text);

            var firstOrDefault = tus.FirstOrDefault();
            return firstOrDefault;
        }
    }
}
