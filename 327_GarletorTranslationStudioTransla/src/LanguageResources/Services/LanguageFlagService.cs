/*
 * Supplies language flags: an image for one ISO language code, built through a Language and a
 * Flag, or every flag in SupportedFlagsList as a list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.FlagsControls;
using IFlag = Garletor.Desktop.Common.IFlag;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Services
{
  internal class LanguageFlagService : ILanguageFlagService
  {
    public Image GetLanguageFlag(string languageIsoCode)
    {
      var flag = new Flag(new Language(languageIsoCode));
      return flag.Image;
    }

    public List<IFlag> GetAllSupportedLanguagesFlags()
    {
      return new SupportedFlagsList().ToList();
    }
  }
}
