/*
 * Describes one machine translation entry: its id, type and label, its feature flags and its
 * source-target language pair.
 */
using Garletor.BestMatchService.Common.Translation.V2;

namespace Garletor.BestMatchService.Common.Translation
{
    public class MachineTranslationContract
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Label { get; set; }
        public MachineTranslationFeaturesContract Features { get; set; }
        public LanguagePairContract LanguagePair { get; set; }
    }
}
