/*
 * Loads the raw dictionary text for a culture and parses it into a model. When no file exists, the
 * empty string parses to a model holding defaults and an empty AutoCorrectUserException.
 */
using System.Globalization;

namespace Garletor.TranslationStudio.AutoCorrect.SettingsManagement
{
  public class AutoCorrectSettingsManagement : IAutoCorrectSettingsManagement
  {
    private readonly IAutoCorrectDataAccess _dataAccess = new AutoCorrectDataAccess();

    public AutoCorrectSettingsModel GetSettingsForLanguage(CultureInfo cultureInfo)
    {
      var settings = _dataAccess.LoadSettingsForLanguage(cultureInfo);
      return AutoCorrectSettingsParser.GetAutoCorrectSettingsFromString(settings);
    }
  }
}
