/*
 * Message that carries the hit list settings instance that has just become current, so subscribers
 * can refresh from it.
 */
using Garletor.TranslationStudio.Terminology;

namespace Garletor.TranslationStudio.Editor.Terminology.Events
{
    public class HitListSettingsChangedEvent
    {
        public HitListSettingsChangedEvent(IHitListSettings hitListSettings)
        {
            HitListSettings = hitListSettings;
        }

        public IHitListSettings HitListSettings { get; }
    }
}
