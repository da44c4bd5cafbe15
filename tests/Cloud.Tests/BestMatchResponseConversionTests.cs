/*
 * Three independent tests of the translation provider's conversions. The first builds a real BCM
 * document from three units and has a mocked converter give back the middle unit as null, to check
 * that batch results stay aligned with the units sent. The second checks the processing mode a TU
 * request carries when no import settings are given. The third checks how disabled recognizer
 * flags are written into the request settings.
 */
using System.Globalization;
using System.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.BestMatchService.TranslationProvider.BatchTranslation;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.BestMatchService.TranslationProvider.Helpers;
using Garletor.Core.Bcm.BcmConverters;
using Garletor.Core.Bcm.BcmConverters.Common;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Moq;
using Xunit;

namespace Garletor.Cloud.Tests
{
    /// <summary>
    /// How the best match translation provider (248) turns the service's answers into search results and its
    /// search settings into request fields.
    /// </summary>
    public class BestMatchResponseConversionTests
    {
        private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
        private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

        /// <summary>
        /// Builds an en-US to de-DE unit whose source and target are each a single text run.
        /// </summary>
        private static TranslationUnit Unit(string source, string target)
        {
            var sourceSegment = new Segment(En);
            sourceSegment.Add(source);
            var targetSegment = new Segment(De);
            targetSegment.Add(target);
            return new TranslationUnit(sourceSegment, targetSegment);
        }

        [Fact]
        public void A_batch_unit_the_service_left_untranslated_does_not_take_the_translations_of_the_units_after_it()
        {
            var units = new[] { Unit("One.", "Eins."), Unit("Two.", "Zwei."), Unit("Three.", "Drei.") };
            // Converts the three units into one BCM document, with one segment pair per unit.
            var converter = new TransUnitToBcmConverter(new TransUnitConversionSettings { ConversionType = TransUnitConversionType.TransUnit },
                LanguageRegistryApi.Instance.CultureMetadataManager);
            var document = converter.ConvertToBcmDocumentAsync(units).Result;
            foreach (var pair in document.Files[0].ParagraphUnits.SelectMany(unit => unit.SegmentPairs))
            {
                // Every target gets a 100 percent match origin, so each pair carries a match value
                // as a translated answer would.
                pair.Target.TranslationOrigin = new Garletor.Core.Bcm.BcmModel.TranslationOrigin { MatchPercent = 100 };
            }

            var bcmConverter = new Mock<IBCMConverter>();
            // The mock matches only this exact document with true. It returns null in the middle,
            // standing for a unit the service left untranslated.
            bcmConverter.Setup(c => c.ConvertDocumentToTranslationUnits(document, true)).Returns(new[] { units[0], null, units[2] });
            var request = new BatchTranslationData
            {
                Mask = new[] { true, true, true },
                BatchTranslateResult = new BatchTranslateResult { Content = document }
            };

            new BatchTranslateResponseConverterHandler(bcmConverter.Object).Handle(request);

            // The array keeps one slot per unit: slot 1 stays null, and slot 2 gets "Drei." rather
            // than being shifted into slot 1.
            Assert.Equal(3, request.SearchResults.Length);
            Assert.Equal("Eins.", request.SearchResults[0][0].TranslationProposal.TargetSegment.ToPlain());
            Assert.Null(request.SearchResults[1]);
            Assert.NotNull(request.SearchResults[2]);
            Assert.Equal("Drei.", request.SearchResults[2][0].TranslationProposal.TargetSegment.ToPlain());
        }

        [Fact]
        public void Units_sent_without_import_settings_carry_a_processing_mode_the_service_knows()
        {
            // The fields converter is an empty mock, and no import settings are given.
            var builder = new TURequestBuilder("profile-1", new LanguagePair("en-US", "de-DE"), new Mock<IFieldsConverter>().Object);

            var request = builder.Build(new[] { Unit("One.", "Eins.") }, new[] { true });

            // The request holds the mode as the enum member's name.
            Assert.Equal(ImportSettings.ImportTUProcessingMode.ProcessCleanedTUOnly.ToString(), request.Definition.Settings.TuProcessingMode);
        }

        [Fact]
        public void Several_recognizers_turned_off_all_reach_the_request()
        {
            // Two flags are combined with a bitwise OR into one value.
            var settings = AutoLocalizationSettingsExtractor.ExtractAutoLocalizationSettings(new AutoLocalizationSettings
            {
                DisableAutoSubstitution = BuiltinRecognizers.RecognizeDates | BuiltinRecognizers.RecognizeNumbers
            });

            // The expected text is the comma-and-space list that .NET gives for a combined flags
            // value, in the flags' declaration order.
            Assert.Equal("RecognizeDates, RecognizeNumbers", settings.DisabledRecognizers);
        }
    }
}
