/*
 * Builds translation memory import settings from a translation update request and the given
 * translation memory settings.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory;

public interface IInteractiveTmUpdateImportSettingsBuilder
{
		ImportSettings BuildImportSettings(ITranslationUpdateRequest request, TranslationMemorySettings translationMemorySettings);
}
