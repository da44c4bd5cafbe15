/*
 * Feature flags of a domain engine, filled from either service contract's flags.
 */
namespace Garletor.BestMatchService.Common.Domain
{
    public class TranslationEngineFeatures
    {
        public bool UpdateEnabled { get; set; }
        public bool SelfTrained { get; set; }
        public bool TrustSCoreEnabled { get; set; }
    }
}
