/*
 * Bundles the punctuation, numeric, word-list and regex settings for one language direction. It
 * has no JsonProperty attributes, so its JSON keys come from the property names and the
 * serializer's naming settings.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class QACheckerLanguageDirectionSettings
    {
        public PunctuationSettings PunctuationSettings { get; set; }

        public NumericSettings NumericSettings { get; set; }

        public QAChecherWordListSettings WordListSettings { get; set; }

        public RegularExpresions RegularExpressionsSettings { get; set; }
    }
}
