/*
 * Collects the QA checker settings that ProjectSettings carries under "qaCheckerSettings":
 * punctuation, inconsistencies, segment verification, exclusions, numbers, word list, trademarks,
 * length verification and regular expressions. Each group is an optional nested object that is
 * left out of the JSON when null, so a payload may carry any subset of them.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class QACheckerSettings
    {
        [JsonProperty("punctuationSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PunctuationSettings PunctuationSettings { get; set; }

        [JsonProperty("inconsistenciesSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InconsistenciesSettings InconsistenciesSettings { get; set; }

        [JsonProperty("segmentVerificationSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SegmentVerificationSettings SegmentVerificationSettings { get; set; }

        [JsonProperty("exclusionSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ExclusionSettings ExclusionSettings { get; set; }

        [JsonProperty("numericSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public NumericSettings NumericSettings { get; set; }

        /// <summary>
        /// Reuses QAChecherWordListSettings, the same type that QACheckerLanguageDirectionSettings
        /// holds per language direction.
        /// </summary>
        [JsonProperty("wordListSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public QAChecherWordListSettings WordListSettings { get; set; }

        [JsonProperty("trademarkSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TrademarkSettings TrademarkSettings { get; set; }

        [JsonProperty("lengthVerificationSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public LengthVerificationSettings LengthVerificationSettings { get; set; }

        /// <summary>
        /// The key is "regularExpressionsSettings", but the property and type keep the spelling
        /// RegularExpresions. QACheckerLanguageDirectionSettings names the same type
        /// RegularExpressionsSettings.
        /// </summary>
        [JsonProperty("regularExpressionsSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RegularExpresions RegularExpresions { get; set; }
    }
}
