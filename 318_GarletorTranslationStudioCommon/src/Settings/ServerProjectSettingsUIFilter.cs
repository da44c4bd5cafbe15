/*
 * Decides which settings categories and pages are shown for a server project. When server settings
 * are shown everything appears. Otherwise only a fixed set of language direction, translation
 * memory, dictionary, fuzzy repair and termbase entries appears.
 */
using System;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.Common.Settings
{
  public class ServerProjectSettingsUIFilter : ISettingsUIFilter
  {
    private readonly Boolean _showServerSettings;

    public ServerProjectSettingsUIFilter(Boolean showServerSettings)
    {
      _showServerSettings = showServerSettings;
    }

    public virtual Boolean ShouldDisplay(ISettingsPageCategoryReference settingsPageCategoryReference)
    {
      if (_showServerSettings)
      {
        return true;
      }

      // IDs are compared exactly and case-sensitively. Any other ID, or a null one, is hidden.
      return (settingsPageCategoryReference.Id == "LanguageDirections_Category" ||
          settingsPageCategoryReference.Id == "LanguageDirection_Category_All" ||
          settingsPageCategoryReference.Id == "LanguageDirection_Category" ||
          settingsPageCategoryReference.Id == "TranslationMemorySettings_Category" ||
          settingsPageCategoryReference.Id == "AutoSuggestionDictionariesSettings_Category" ||
          settingsPageCategoryReference.Id == "FuzzyMatchRepairSettingsCategory" ||
          settingsPageCategoryReference.Id == "ProjectTermbaseSettingsCategory");
    }

    public virtual Boolean ShouldDisplay(ISettingsPageReference settingsPageReference)
    {
      if (_showServerSettings)
      {
        return true;
      }

      // Page IDs are a separate list from the category IDs above, so a page stays hidden unless it
      // is listed here, even when its category is shown.
      return (settingsPageReference.Id == "TranslationMemorySettings_TranslationMemories" ||
          settingsPageReference.Id == "AutoSuggestionDictionariesSettings_General" ||
          settingsPageReference.Id == "FuzzyMatchRepairSettingsGeneral" ||
          settingsPageReference.Id == "ProjectTermbaseSettingsPage");
    }
  }
}
