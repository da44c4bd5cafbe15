/*
 * Contract for AI assistant settings: reading them from configuration, exposing the current ones,
 * and showing the settings dialog, whose boolean result the companion returns unchanged.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

namespace OpenAI.Provider.Interfaces
{
    public interface IAIAssistantSettingsService
    {
        AISettings GetSettingsFromConfiguration();
        bool DisplaySettings(AISettingsDialogParams dialogParams);
        AISettings CurrentSettings { get; }
    }
}
