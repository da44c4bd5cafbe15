/*
 * Holds a source and a target language string as one pair.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    public class LanguagePair
    {
        public string Source { get; set; }

        public string Target { get; set; }
    }
}
