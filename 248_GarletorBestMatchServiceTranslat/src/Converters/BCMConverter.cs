/*
 * Converts between BCM documents or fragments and translation-memory translation units, in both
 * directions. Each method builds a new BcmToTransUnitConverter or TransUnitToBcmConverter from
 * TransUnitConversionSettings and the registry's shared CultureMetadataManager. It then runs the
 * converter's async call through WrapAsyncCode and returns the result synchronously. Lingua
 * conversions yield plain translation units, while Bilingual ones carry a DocumentSegmentPair; the
 * string overload of ConvertToLingua runs both over one document and merges them. Text input is
 * first parsed as BCM JSON by DeserializeDocument.
 */
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;
using System.Linq;
using static Garletor.Core.Globalization.LegacyAsyncHelpers;
using static Garletor.Core.Globalization.LanguageRegistry.LanguageRegistryApi;


namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    public class BCMConverter : IBCMConverter
    {
        /// <summary>
        /// Returns only the first Lingua unit produced from the fragment, or null when the
        /// conversion yields none, with tokens, alignment data and user-name system fields
        /// requested.
        /// </summary>
        public TranslationUnit ConvertToLingua(Fragment fragment)
        {
            
            // Create a converter using the options of your choice
            var transUnitConversionSettings = new TransUnitConversionSettings()
            {
                ConversionType = TransUnitConversionType.Lingua,
                IncludeTokens = true,
                IncludeAlignmentData = true,
                IncludeUserNameSystemFields = true
            };
            var converter = new BcmToTransUnitConverter
                (transUnitConversionSettings, Instance.CultureMetadataManager);

            // Use the converter
            return WrapAsyncCode(() => converter.ConvertToTranslationUnitsAsync(fragment)).FirstOrDefault();
        }

        /// <summary>
        /// Runs a Bilingual conversion and hands back only the segment pair of its first unit, so
        /// the fragment is expected to yield at least one unit.
        /// </summary>
        public ISegmentPair ConvertToBilingual(Fragment fragment)
        {
            var bilingualConverter = new BcmToTransUnitConverter
                (new TransUnitConversionSettings()
                {
                    ConversionType = TransUnitConversionType.Bilingual,
                    IncludeTokens = true,
                    IncludeAlignmentData = true,
                    IncludeUserNameSystemFields = true
                }, Instance.CultureMetadataManager);
            // Use the converter
            var translationUnit = WrapAsyncCode(() => bilingualConverter.ConvertToTranslationUnitsAsync(fragment)).FirstOrDefault();
            return translationUnit.DocumentSegmentPair;
        }

        /// <summary>
        /// Parses BCM JSON and converts the same document twice, as Lingua and as Bilingual,
        /// including alignment data only when includeAlignmentData is true, which is false by
        /// default.
        /// </summary>
        public TranslationUnit ConvertToLingua(string text, bool includeAlignmentData = false)
        {


            var document = DeserializeDocument(text);
            //Create Lingua translation unit
            var converter = new BcmToTransUnitConverter
                (new TransUnitConversionSettings()
                {
                    ConversionType = TransUnitConversionType.Lingua,
                    IncludeTokens = true,
                    IncludeAlignmentData = includeAlignmentData,
                    IncludeUserNameSystemFields = true
                }, Instance.CultureMetadataManager);

            // create bilingual TU
            var bilingualConverter = new BcmToTransUnitConverter
                (new TransUnitConversionSettings()
                {
                    ConversionType = TransUnitConversionType.Bilingual,
                    IncludeTokens = true,
                    IncludeAlignmentData = includeAlignmentData,
                    IncludeUserNameSystemFields = true
                }, Instance.CultureMetadataManager);

            var translationUnit = WrapAsyncCode(() => converter.ConvertToTranslationUnitsAsync(document)).FirstOrDefault();
            var biligualUnit = WrapAsyncCode(() => bilingualConverter.ConvertToTranslationUnitsAsync(document)).FirstOrDefault();

            // The returned Lingua unit takes the segment pair of the first Bilingual unit, so one
            // object carries both shapes; both conversions must yield a unit for this step to
            // work.
            translationUnit.DocumentSegmentPair = biligualUnit.DocumentSegmentPair;
            return translationUnit;
        }
        /// <summary>
        /// Same Lingua conversion as the fragment overload but for a whole Document, returning its
        /// first unit or null.
        /// </summary>
        public TranslationUnit ConvertToLingua(Document doc, bool includeAlignmentData = false)
        {


            var converter = new BcmToTransUnitConverter
                (new TransUnitConversionSettings()
                {
                    ConversionType = TransUnitConversionType.Lingua,
                    IncludeTokens = true,
                    IncludeAlignmentData = includeAlignmentData,
                    IncludeUserNameSystemFields = true
                }, Instance.CultureMetadataManager);
            return WrapAsyncCode(() => converter.ConvertToTranslationUnitsAsync(doc)).FirstOrDefault();
        }

        /// <summary>
        /// Only the conversion type and user-name system fields are set here; tokens and alignment
        /// data stay at the settings defaults.
        /// </summary>
        public Document ConvertToDocument(IList<TranslationUnit> translationUnits , string targetCultureCode)
        {
            TransUnitConversionSettings conversionSettings = new TransUnitConversionSettings
            {
                ConversionType = TransUnitConversionType.Lingua,
                IncludeUserNameSystemFields = true
            };
            TransUnitToBcmConverter transUnitToBcmConverter =
                new TransUnitToBcmConverter(conversionSettings, Instance.CultureMetadataManager);
            var result = WrapAsyncCode(() => transUnitToBcmConverter.ConvertToBcmDocumentAsync(translationUnits.ToArray()));
            // The target culture code is only a fallback, written when the converter left
            // TargetLanguageCode null or empty; a code the converter already set is kept.
            if(string.IsNullOrEmpty(result.TargetLanguageCode))
            {
                result.TargetLanguageCode= targetCultureCode;
            }
            return result;
            
        }

        public Fragment ConvertToFragment(TranslationUnit[] tus)
        {
            var converter = new TransUnitToBcmConverter
            (new TransUnitConversionSettings()
            {
                ConversionType = TransUnitConversionType.Lingua,
            }, Instance.CultureMetadataManager);

            var result =  WrapAsyncCode(() => converter.ConvertToFragmentAsync(tus));
           // Each call stamps a fresh GUID as DocumentId, so converting the same units twice gives
           // fragments with different ids.
           result.DocumentId = System.Guid.NewGuid().ToString();
            return result;
        }

        /// <summary>
        /// Unlike ConvertToLingua, returns every unit the document yields rather than the first,
        /// and leaves user-name system fields at the settings default.
        /// </summary>
        public TranslationUnit[] ConvertDocumentToTranslationUnits(Document document, bool includeAlignmentData = false)
        {
            var converter = new BcmToTransUnitConverter
            (
                new TransUnitConversionSettings
                {
                    ConversionType = TransUnitConversionType.Lingua,
                    IncludeTokens = true,
                    IncludeAlignmentData = includeAlignmentData
                },
                Instance.CultureMetadataManager);

            return WrapAsyncCode(() => converter.ConvertToTranslationUnitsAsync(document));
        }

        public TranslationUnit[] ConvertDocumentToTranslationUnits(string jsonDoc)
        {
            Document document = DeserializeDocument(jsonDoc);

            // Built without settings, so conversion type, tokens and alignment data come from this
            // constructor's defaults, not the explicit Lingua settings used elsewhere.
            var converter = new BcmToTransUnitConverter(Instance.CultureMetadataManager);
            return WrapAsyncCode(() => converter.ConvertToTranslationUnitsAsync(document));
        }

        private static Document DeserializeDocument(string text)
        {
            var settings = Garletor.Core.Bcm.BcmModel.Serialization.BcmSerializerSetup.RequiredOptOutNewtonsoftSettings;
            // MaxDepth is raised to 200 so deeply nested BCM JSON can be read; JSON nested deeper
            // than that makes Newtonsoft throw instead of deserializing.
            settings.MaxDepth = 200;
            Document document =
                Newtonsoft.Json.JsonConvert.DeserializeObject<Document>(text, settings);
            return document;
        }
    }
}
