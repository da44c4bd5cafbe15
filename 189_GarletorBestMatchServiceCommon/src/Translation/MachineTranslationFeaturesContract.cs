/*
 * Holds three feature flags of a machine translation: update, self-trained and trust score.
 */
namespace Garletor.BestMatchService.Common.Translation
{
    public class MachineTranslationFeaturesContract
    {
        public bool UpdateEnabled { get; set; }
        public bool SelfTrained { get; set; }
        public bool TrustSCoreEnabled { get; set; }
    }
}
