/*
 * Service-side engine feature flags; the older TranslationEngine constructor copies them into
 * TranslationEngineFeatures.
 */
namespace Garletor.BestMatchService.Common.Translation
{
    public class EngineFeaturesContract
    {
        public bool UpdateEnabled { get; set; }
        public bool SelfTrained { get; set; }
        public bool TrustSCoreEnabled { get; set; }
    }
}
