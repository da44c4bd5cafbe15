/*
 * Holds the standard penalties that ProjectSettings carries under "standardPenaltySettings", one
 * int each for deleted memory tags, tag mismatch, multiple translations, auto-localization, text
 * replacement, alignment and character-width difference. Each is a non-nullable int, so
 * NullValueHandling.Ignore never omits one on write: a 0 is sent as 0. A key that is missing or
 * null on read also leaves 0.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class StandardPenaltySettings
    {
        [JsonProperty("memoryTagsDeleted", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MemoryTagsDeleted { get; set; }

        [JsonProperty("tagMismatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TagMismatch { get; set; }

        [JsonProperty("multipleTranslations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int MultipleTranslations { get; set; }

        [JsonProperty("autoLocalization", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int AutoLocalization { get; set; }

        [JsonProperty("textReplacement", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int TextReplacement { get; set; }

        [JsonProperty("alignment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int Alignment { get; set; }

        [JsonProperty("characterWidthDifference", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int CharacterWidthDifference { get; set; }
    }
}
