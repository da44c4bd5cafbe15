/*
 * Tests the language registry and culture metadata. It covers lookup of languages with parents,
 * default specific languages and regional variants, stable CultureInfo objects, product code
 * mappings, and number and unit metadata found up the parent chain. It also covers range
 * transforms, date-time pattern classification, per-language text rules, legacy codes and
 * codepages, and the checks that refuse inconsistent registry or unit data. Most tests use the
 * shared DesktopCultureMetadataManager and block on its async methods with Result, while the
 * validation tests build a RegistryService from hand-written JSON.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.Async;
using Garletor.Core.Globalization.Async.CultureMetadataService;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Globalization.NumberMetadata;
using Garletor.Core.Globalization.UnitMetadata;
using Xunit;

namespace Garletor.Core.Tests
{
    public class GlobalizationTests
    {
        /// <summary>
        /// A shared singleton, so every test reads the same loaded registry.
        /// </summary>
        static ICultureMetadataManager Manager => DesktopCultureMetadataManager.Instance;

        [Fact]
        public void LanguagesComeFromTheRegistryWithTheirParentsAndVariants()
        {
            // Lookup accepts any casing of the code and returns the canonical one.
            var german = Manager.GetLanguageAsync("DE-de").Result;
            Assert.Equal("de-DE", german.LanguageCode);
            Assert.Equal("de", german.ParentLanguageCode);
            // invariant maps to the language whose code is empty, and an unknown code yields null
            // rather than throwing.
            Assert.Equal(string.Empty, Manager.GetLanguageAsync("invariant").Result.LanguageCode);
            Assert.Null(Manager.GetLanguageAsync("xx-YY").Result);

            var neutral = new Language("de");
            Assert.Equal("de-DE", neutral.DefaultSpecificLanguage.IsoAbbreviation);
            Assert.Contains(neutral.RegionalVariants, l => l.IsoAbbreviation == "de-AT");
            Assert.Equal("German (Germany)", new Language(1031).DisplayName);
        }

        [Fact]
        public void StableCulturesKeepTheLanguageCodeAndParentsAndUseInvariantSeparators()
        {
            // CultureCode converts implicitly to CultureInfo.
            CultureInfo culture = new CultureCode("fr-CA");
            Assert.Equal("fr-CA", culture.Name);
            Assert.Equal("fr", culture.Parent.Name);
            // The chain ends at the invariant culture, which is its own parent, so walking one
            // step further returns the same object.
            Assert.Equal(string.Empty, culture.Parent.Parent.Name);
            Assert.Same(culture.Parent.Parent, culture.Parent.Parent.Parent);
            // The date separator is expected to be the invariant /, whereas the decimal separator
            // must equal the one .NET gives for fr-CA.
            Assert.Equal("/", culture.DateTimeFormat.DateSeparator);
            Assert.Equal(CultureInfo.GetCultureInfo("fr-CA").NumberFormat.NumberDecimalSeparator, culture.NumberFormat.NumberDecimalSeparator);

            var unknown = new Language("xx-YY");
            // An unknown code is well-formed and so valid, but not supported: asking for its
            // CultureInfo throws, and the stable culture lookup returns null.
            Assert.True(unknown.IsValid);
            Assert.False(unknown.IsSupported);
            Assert.Throws<UnsupportedLanguageException>(() => unknown.CultureInfo);
            Assert.Null(LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfo("xx-YY"));
        }

        [Fact]
        public void ProductCodesMapExactlyOrNotAtAll()
        {
            // Mapping pt-BR from product LC 2.1 to the same product finds an exact mapping with
            // one code.
            var codes = LanguageRegistryApi.Instance.GetProductSpecificCodeWithFallback("LC 2.1", "pt-BR", "LC 2.1", out var mapping);
            Assert.Equal(MappingType.ExactMapping, mapping);
            Assert.Equal("pt-BR", codes.Single().Code);
            Assert.Equal("pt-BR", LanguageRegistryApi.Instance.GetLanguage("pt-BR", "LC 2.1").IsoAbbreviation);

            // A target product without a mapping gives an empty result and None, whereas an
            // unknown source product throws.
            Assert.Empty(LanguageRegistryApi.Instance.GetProductSpecificCodeWithFallback("LC 2.1", "pt-BR", "Other", out mapping));
            Assert.Equal(MappingType.None, mapping);
            Assert.Throws<LanguageRegistryException>(() => LanguageRegistryApi.Instance.GetProductSpecificCodeWithFallback("Other", "pt-BR", "LC 2.1", out mapping));
        }

        [Fact]
        public void UnitAndNumberMetadataAreFoundUpTheParentChain()
        {
            // en-GB has no number metadata of its own, so it is found on its parent en; de-DE is
            // expected to find none and gives null.
            Assert.Equal("en", Manager.GetNumberMetadataAsync("en-GB").Result.LanguageCode);
            Assert.Null(Manager.GetNumberMetadataAsync("de-DE").Result);
            Assert.Equal("km", Manager.GetUnitMetadataFromLabelAsync("Kilometres", "en-AU").Result.UnitKey);
            // The key lookup returns both the unit and the label value for that key, here the
            // degree sign followed by C.
            var (unit, value) = Manager.GetUnitMetadataFromKeyAsync("C", "en-US").Result;
            Assert.Equal("C", unit.UnitKey);
            Assert.Equal("°C", value);
            // A known language without units gives an empty list, whereas an unknown one faults
            // the task, surfacing from Result as AggregateException.
            Assert.Empty(Manager.GetUnitMetadataAsync("de-DE").Result);
            Assert.Throws<AggregateException>(() => Manager.GetUnitMetadataAsync("xx-YY").Result);
        }

        [Fact]
        public void NumberRangesApplyTheirTransformsInOrderAndIgnoreTheSign()
        {
            // Transforms run in list order on the absolute value: 1234 mod 100 is 34, then div 10
            // is 3, inside 3..3; -1234 gives the same; 1244 gives 44, then 4, outside.
            var range = new IntNumberGrammarRange
            {
                LowerBound = 3,
                UpperBound = 3,
                RangeTransforms = new[] { new RangeTransform { RangeOperator = RangeOperator.opMod, Argument = 100 }, new RangeTransform { RangeOperator = RangeOperator.opDiv, Argument = 10 } }.ToList()
            };
            Assert.True(range.IsInRange(1234));
            Assert.True(range.IsInRange(-1234));
            Assert.False(range.IsInRange(1244));
            // An operator value outside the handled ones makes evaluation throw rather than skip
            // the step.
            range.RangeTransforms[0].RangeOperator = 0;
            Assert.Throws<NumberMetadataException>(() => range.IsInRange(1));
        }

        [Theory]
        [InlineData("dd/MM/yyyy", PatternType.ShortDate)]
        [InlineData("dddd, d MMMM yyyy", PatternType.LongDate)]
        [InlineData("yyyy'年'M'月'd'日'", PatternType.LongDate)]
        [InlineData("HH:mm", PatternType.ShortTime)]
        [InlineData("h:mm:ss tt", PatternType.LongTime)]
        [InlineData("d MMMM", PatternType.Unknown)]
        [InlineData("dd/MM/yyyy HH:mm", PatternType.Unknown)]
        [InlineData("HHmm", PatternType.Unknown)]
        [InlineData("HH:mm:ss.fff", PatternType.Unknown)]
        public void DateTimePatternsAreClassifiedByTheirWholePattern(string pattern, PatternType expected)
        {
            // The whole pattern has to be one known kind: a date followed by a time, a missing
            // separator, fractional seconds, or a day and month without year all give Unknown,
            // while quoted literals still leave a long date.
            Assert.Equal(expected, DateTimePatternClassifier.ClassifyPattern(null, pattern, null));
        }

        [Fact]
        public void LanguageRulesMatchExactCodesAndRegionNeutralNames()
        {
            // ja-JP counts characters but the neutral zh is not expected to; zh-TW does not use a
            // blank between words, while th-TH uses one between sentences.
            Assert.True(new Language("ja-JP").UsesCharacterCounts);
            Assert.False(new Language("zh").UsesCharacterCounts);
            Assert.False(new Language("zh-TW").UseBlankAsWordSeparator);
            Assert.True(new Language("th-TH").UseBlankAsSentenceSeparator);
            // The x- prefix is accepted and the region stripped to zh, and equality with a
            // CultureInfo ignores case.
            Assert.Equal("zh", new CultureCode("x-zh-TW").RegionNeutralName);
            Assert.True(new CultureCode("EN-us").Equals(CultureInfo.GetCultureInfo("en-US")));
            // LanguageBase.Equals is expected to treat a Language built from LCID 0 as equal to
            // null.
            Assert.True(LanguageBase.Equals(new Language(0), null));
            Assert.Equal(new Language("en-US"), new Language(CultureInfo.GetCultureInfo("en-US")));
        }

        [Fact]
        public void LegacyCodesAndCodepagesAndResourceStringsResolveThroughDotNet()
        {
            // Legacy lookups accept upper-case ISO codes, and with false the reverse lookup for
            // 1033 is expected to give the upper-case neutral code EN.
            Assert.Equal(1031, LegacyDrarovexLanguage.GetLcidFromIsoCode("DE-DE"));
            Assert.Equal("EN", LegacyDrarovexLanguage.GetIsoCodeFromLcid(1033, false));
            Assert.Contains(1033, LegacyDrarovexLanguage.GetAllLcids());
            Assert.Equal(65001, new Codepage("utf-8").Encoding.CodePage);
            Assert.False(new Codepage("no-such-encoding").IsSupported);
            // A default Codepage is not valid, and a name .NET does not know is not supported.
            Assert.False(new Codepage().IsValid);
            Assert.Equal("German (Germany)", new LocalizableString("assembly://Garletor.Core.Globalization/Garletor.Core.Globalization.Async.LanguagesResource/de_DE").Content);
            Assert.Equal("plain", new LocalizableString("plain").Content);
        }

        [Fact]
        public void RegistryDataThatBreaksItsRulesIsRefused()
        {
            // Builds registry JSON whose first entry is always the invariant language, followed by
            // the given language objects.
            string Registry(params string[] languages) =>
                "{\"AllLanguages\":[{\"LanguageCode\":\"invariant\",\"EnglishName\":\"Invariant\",\"IsNeutral\":true,\"SupportedProducts\":{}}"
                + string.Concat(languages.Select(l => "," + l)) + "]}";
            const string de = "{\"LanguageCode\":\"de\",\"EnglishName\":\"German\",\"IsNeutral\":true,\"DefaultSpecificLanguageCode\":\"de-DE\",\"SupportedProducts\":{}}";
            const string deDe = "{\"LanguageCode\":\"de-DE\",\"EnglishName\":\"German (Germany)\",\"ParentLanguageCode\":\"de\",\"SupportedProducts\":{}}";

            // The consistent pair loads. Each following case breaks one rule: the same code twice,
            // a parent fr that is absent, a neutral language without a default specific language,
            // or a neutral language with a parent. Two more cases use a script and direction pair
            // the check rejects, or drop the invariant entry, which raises
            // CultureMetadataException.
            new RegistryService(Registry(de, deDe));
            Assert.Throws<LanguageRegistryException>(() => new RegistryService(Registry(de, deDe, deDe.Replace("(Germany)", "(Austria)"))));
            Assert.Throws<LanguageRegistryException>(() => new RegistryService(Registry(de, deDe.Replace("\"de\"", "\"fr\""))));
            Assert.Throws<LanguageRegistryException>(() => new RegistryService(Registry(de.Replace("\"DefaultSpecificLanguageCode\":\"de-DE\",", ""), deDe)));
            Assert.Throws<LanguageRegistryException>(() => new RegistryService(Registry(de.Replace("\"IsNeutral\":true", "\"IsNeutral\":true,\"ParentLanguageCode\":\"de-DE\""), deDe)));
            Assert.Throws<LanguageRegistryException>(() => new RegistryService(Registry(de, deDe.Replace("\"ParentLanguageCode\"", "\"Script\":\"Arab\",\"Direction\":\"ltr\",\"ParentLanguageCode\""))));
            Assert.Throws<CultureMetadataException>(() => new RegistryService(Registry(de, deDe).Replace("invariant", "inv")));
        }

        [Fact]
        public void UnitMetadataMustNameDefinedUnitsAndKnownNumberRanges()
        {
            // The number metadata defines one range set, one, covering exactly 1, and km is the
            // only defined unit.
            const string units = "{\"UnitDefinitions\":[{\"Key\":\"km\",\"Category\":\"Length\"}]}";
            const string numbers = "{\"LanguageCode\":\"de\",\"NumberGrammarRangeSets\":[{\"ID\":\"one\",\"ranges\":[{\"lower\":1,\"upper\":1}]}]}";
            string Units(string key, string grammar) => "{\"LanguageCode\":\"de-DE\",\"UnitMetadataList\":[{\"UnitKey\":\"" + key
                + "\",\"LabelValueSets\":[{\"Labels\":[\"Kilometer\"],\"NumberGrammarRangeSetID\":\"" + grammar + "\"}]}]}";

            // The valid case comes first; then an undefined unit key, an unknown range set id, and
            // an upper bound below the lower bound are each refused.
            new RegistryService(null).LoadUnits(numbers, units, Units("km", "one"));
            Assert.Throws<UnitMetadataRegistryException>(() => new RegistryService(null).LoadUnits(numbers, units, Units("mi", "one")));
            Assert.Throws<UnitMetadataRegistryException>(() => new RegistryService(null).LoadUnits(numbers, units, Units("km", "few")));
            Assert.Throws<NumberMetadataException>(() => new RegistryService(null).LoadUnits(numbers.Replace("\"upper\":1", "\"upper\":0"), units, Units("km", "one")));
        }

        /// <summary>The service of the culture metadata loaded from the given texts.</summary>
        class RegistryService : AbstractCultureMetadataService
        {
            /// <summary>
            /// A null argument reads the LanguageRegistry.json file under the programs root instead
            /// of inline JSON.
            /// </summary>
            public RegistryService(string registryJson)
            {
                LoadLanguagesFromJson(registryJson ?? System.IO.File.ReadAllText(System.IO.Path.Combine(Garletor.Tests.Programs.Root,
                    "140_GarletorCoreGlobalization/src/LanguageRegistry/LanguageRegistry.json")));
            }

            public void LoadUnits(string numberJson, string unitDefinitionsJson, string unitMetadataJson)
            {
                // Numbers are loaded first so the unit check can find the range set ids that label
                // sets name.
                LoadNumberMetadata(new[] { numberJson });
                LoadUnitDefinitionsAndMetadata(unitDefinitionsJson, new[] { unitMetadataJson });
            }
        }
    }
}
