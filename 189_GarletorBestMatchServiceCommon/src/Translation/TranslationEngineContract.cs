/*
 * Raw engine data from the service; TranslationEngine maps the free-text Type to EngineType and
 * turns Label into the display name.
 */
using Garletor.BestMatchService.Common.Translation.V2;

namespace Garletor.BestMatchService.Common.Translation
{
    public class TranslationEngineContract
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Label { get; set; }
        public EngineFeaturesContract Features { get; set; }
        public LanguagePairContract LanguagePair { get; set; }
    }
}
